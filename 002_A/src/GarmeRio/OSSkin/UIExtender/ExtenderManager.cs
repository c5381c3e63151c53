/*
 * Attaches skin objects to a tree of Windows Forms controls and to the native windows those
 * controls create, and keeps every pairing in one table. ProcessControl asks the skin handler for
 * a skin for each control and records it under the control. If that skin reports window handles,
 * each handle gets a second skin, built from the window's class name and a window-procedure
 * redirector, and recorded under the handle. ControlAdded, Disposed and handle events keep the
 * table in step as controls come and go. UnprocessControl, HandleDestroyHandle and Clear detach
 * these handlers, unbind and dispose the skins.
 */
#region

using System;
using System.Collections;
using System.Windows.Forms;
using GarmeRio.OSSkin.OSSkinHandler;
using GarmeRio.OSSkin.Util;

#endregion

namespace GarmeRio.OSSkin.UIExtender
{
    /// <summary>
    /// Attaches skins to controls and native windows and keeps track of them.
    /// </summary>
    internal sealed class ExtenderManager : IDisposable
    {
        /// <summary>
        /// Size of the buffer used to read window class names.
        /// </summary>
        private const int MaxTextBuffer = 512;

        /// <summary>
        /// List of ControlExtenders
        /// </summary>
        private SControlList controlList;

        /// <summary>
        /// ControlAdded event handler.
        /// </summary>
        private ControlEventHandler controlAdded;

        /// <summary>
        /// Disposed event handler.
        /// </summary>
        private EventHandler disposed;

        /// <summary>
        /// Handler for handles created by skinned controls.
        /// </summary>
        private OSSkinHandleCreatedHandler extenderControlHandleCreated;

        /// <summary>
        /// Handler for a handle skin's DestroyHandleEvent, kept in a field so every subscribe and
        /// unsubscribe uses the same delegate instance.
        /// </summary>
        private EventHandler extenderDestroyHandle;
        private OSSkinHandler.OSSkinHandler skinManager;
        /// <summary>
        /// Reused by every GetClassName call, which copies the characters out into a new string
        /// before the next call overwrites them.
        /// </summary>
        private char[] textBuffer;
        private bool isDisposed;

        /// <summary>
        /// The four handlers are created once here and reused everywhere, so each += in one method
        /// can be undone by a -= in another.
        /// </summary>
        public ExtenderManager(OSSkinHandler.OSSkinHandler skinManager)
        {
            this.skinManager = skinManager;
            // Only an initial capacity hint for the Hashtable, which grows past it as entries are
            // added.
            controlList = new SControlList(1553);
            textBuffer = new char[MaxTextBuffer];

            extenderDestroyHandle = ExtenderDestroyHandleHandler;
            disposed = DisposedHandler;
            controlAdded = ControlAddedHandler;
            extenderControlHandleCreated = ExtenderControlHandleCreatedHandler;
        }

        #region "資源解放"

        /// <summary>
        /// Dispose(false) releases nothing, because only the disposing branch does any work.
        /// </summary>
        ~ExtenderManager()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// A second call does nothing because isDisposed is already set. The event handlers check
        /// isDisposed for the same reason: after this point controlList and skinManager are null.
        /// </summary>
        internal void Dispose(bool disposing)
        {
            if (disposing && !isDisposed)
            {
                // With true, Clear disposes each extender without calling BindSkin(false).
                Clear(true);
                controlList = null;
                skinManager = null;
                extenderDestroyHandle = null;
                disposed = null;
                controlAdded = null;
                extenderControlHandleCreated = null;
                isDisposed = true;
            }
        }

        #endregion

        #region "form handling"

        /// <summary>
        /// Handles all controls on a form.
        /// </summary>
        public void ProcessForm(Form formInput)
        {
            ProcessControl(formInput, true);
        }

        /// <summary>
        /// Unhandles all controls on a form.
        /// </summary>
        public void UnprocessForm(Form form)
        {
            UnprocessControl(form, true);
        }

        /// <summary>
        /// Handles all controls of a control.
        /// </summary>
        public void ProcessControl(Control control, bool recursive)
        {
            // Removing before adding keeps at most one subscription, even when the same control is
            // processed twice.
            control.ControlAdded -= controlAdded;
            control.ControlAdded += controlAdded;
            control.Disposed -= disposed;
            control.Disposed += disposed;

            // A control already in the table is not skinned again, but its children are still
            // visited below.
            if (!controlList.Exists(control))
            {
                // A null result means no skin exists for this control. The control is then not
                // recorded, but it keeps the handlers attached above.
                object obj = (control is Form)
                                 ? this.skinManager.GetFormSkin((Form) control)
                                 : this.skinManager.GetSkin(control);

                if (obj != null)
                {
                    this.controlList.Add(control, obj);

                    IADPlusSkinable skin = obj as IADPlusSkinable;
                    if (skin != null)
                    {
                        skin.ControlHandleCreated += extenderControlHandleCreated;

                        // If the handle already exists, ControlHandleCreated will not fire for it,
                        // so the native window is registered right away.
                        if (skin.HWnd != IntPtr.Zero)
                        {
                            HandleControlHandleCreated(skin.HWnd);
                        }
                    }
                }
            }

            // Children are also subscribed to ControlAdded, so controls added to them later are
            // skinned through ControlAddedHandler.
            if (recursive && control.Controls.Count > 0)
            {
                Control.ControlCollection collection = control.Controls;
                for (int index = 0; index < collection.Count; index++)
                {
                    ProcessControl(collection[index], true);
                }
            }
        }

        /// <summary>
        /// Unhandles all controls of a control.
        /// </summary>
        public void UnprocessControl(Control control, bool recursive)
        {
            // A control that is not in the list keeps its look, but its event handlers are
            // removed. Its children are still visited.
            control.ControlAdded -= controlAdded;
            control.Disposed -= disposed;
            // The indexer returns null for a control that is not in the table, and so does the
            // as-cast for a value that is not a SkinForBaseClass. Both cases skip the teardown.
            SkinForBaseClass extender = this.controlList[control] as SkinForBaseClass;
            if (extender != null)
            {

                if (extender is IADPlusSkinable)
                {
                    ((IADPlusSkinable) extender).ControlHandleCreated -= extenderControlHandleCreated;

                    // The handle entry is removed before the control entry, so its redirector is
                    // released while the skin still exists.
                    if (((IADPlusSkinable)extender).HWnd != IntPtr.Zero)
                    {
                        HandleDestroyHandle(((IADPlusSkinable)extender).HWnd);
                    }
                }
                // The order is: restore the unskinned look, drop the table entry, then dispose the
                // extender.
                extender.BindSkin(false);
                this.controlList.Remove(control);
                extender.Dispose();
            }

            if (recursive && control.Controls.Count > 0)
            {
                Control.ControlCollection collection = control.Controls;
                for (int index = 0; index < collection.Count; index++)
                {
                    UnprocessControl(collection[index], true);
                }
            }
        }

        /// <summary>
        /// Handles all controls of a control.
        /// </summary>
        public void ProcessAllSubControls(Control control)
        {
            // Differs from ProcessControl(control, true) in that the parent itself is neither
            // recorded nor subscribed.
            if (control.Controls.Count > 0)
            {
                Control.ControlCollection collection = control.Controls;
                for (int index = 0; index < collection.Count; index++)
                {
                    ProcessControl(collection[index], true);
                }
            }
        }

        /// <summary>
        /// Unhandles all controls of a control.
        /// </summary>
        public void UnprocessAllSubControls(Control control)
        {
            if (control.Controls.Count > 0)
            {
                Control.ControlCollection collection = control.Controls;
                for (int index = 0; index < collection.Count; index++)
                {
                    UnprocessControl(collection[index], true);
                }
            }
        }

        #endregion

        /// <summary>
        /// Handles already in the table are ignored, so repeated handle-created events cause no
        /// duplicate Add. An empty class name means the lookup failed, and nothing is created.
        /// </summary>
        public void HandleControlHandleCreated(IntPtr hWnd)
        {
            if (!controlList.Exists(hWnd))
            {
                string className = GetClassName(hWnd);
                if (className.Length > 0)
                {
                    SWindowProcedureRedirector subClassing = new SWindowProcedureRedirector(hWnd);

                    SkinForBaseClass extender = this.skinManager.CreateSkin(hWnd, className, subClassing) as SkinForBaseClass;
                    if (extender != null)
                    {
                        this.controlList.Add(hWnd, extender);
                        // The entry is removed again by ExtenderDestroyHandleHandler when this
                        // extender reports that its handle was destroyed.
                        extender.DestroyHandleEvent += extenderDestroyHandle;
                    }
                }
            }
        }

        /// <summary>
        /// An unknown handle is ignored. The event is unsubscribed first, so
        /// ExtenderDestroyHandleHandler will not act on this extender again.
        /// </summary>
        public void HandleDestroyHandle(IntPtr hwnd)
        {
            SkinForBaseClass extender = this.controlList[hwnd] as SkinForBaseClass;
            if (extender != null)
            {
                extender.DestroyHandleEvent -= extenderDestroyHandle;

                extender.BindSkin(false);
                this.controlList.Remove(hwnd);
                extender.Dispose();
            }
        }

        /// <summary>
        /// Values are copied to an array first, so the loop works on a snapshot and not on the live
        /// Hashtable. The table is emptied once, at the end. Every stored value must be a
        /// SkinForBaseClass, or the cast below throws.
        /// </summary>
        public void Clear(bool recursive)
        {
            object[] skin = new Object[this.controlList.Count];
            this.controlList.CopyTo(skin, 0);
            for (int index = 0; index < skin.Length; index++)
            {
                SkinForBaseClass extender = (SkinForBaseClass) skin[index];
                if (extender.Control != null)
                {
                    extender.Control.ControlAdded -= controlAdded;
                    extender.Control.Disposed -= disposed;
                }

                if (extender is IADPlusSkinable)
                {
                    IADPlusSkinable skinable = (IADPlusSkinable) extender;
                    skinable.ControlHandleCreated -= extenderControlHandleCreated;
                    extender.DestroyHandleEvent -= extenderDestroyHandle;
                }

                // With recursive false each control gets its unskinned look back. With true the
                // extenders are only disposed.
                if (!recursive)
                {
                    extender.BindSkin(false);
                }

                extender.Dispose();
            }
            this.controlList.Clear();
        }

        /// <summary>
        /// Passes 511 as the buffer size and gets back the number of characters copied. For
        /// example, a result of 4 yields a four-character string. A result of zero or less yields
        /// an empty string.
        /// </summary>
        private string GetClassName(IntPtr hwnd)
        {
            string buffer = "";
            int index = MiscUtil.GetClassName(hwnd, textBuffer, MaxTextBuffer - 1);
            if (0 < index)
            {
                buffer = new string(textBuffer, 0, index);
            }

            return buffer;
        }

        private void ControlAddedHandler(Object sender, ControlEventArgs args)
        {
            // Guards against events that arrive after Dispose, when controlList is null.
            if (isDisposed)
            {
                return;
            }

            // The new control and all its descendants are processed, which also subscribes them to
            // further additions.
            ProcessControl(args.Control, true);
        }

        /// <summary>
        /// Routes handles reported by a skin into the same registration path ProcessControl uses
        /// for existing handles.
        /// </summary>
        private void ExtenderControlHandleCreatedHandler(Object sender, OSSkinHandleCreatedArgs e)
        {
            HandleControlHandleCreated(e.HWnd);
        }

        private void DisposedHandler(Object sender, EventArgs e)
        {
            Control control = (Control) sender;

            // Unsubscribing happens before the isDisposed check, so a disposed control drops its
            // references to this manager in every case.
            control.Disposed -= disposed;
            control.ControlAdded -= controlAdded;

            if (isDisposed)
            {
                return;
            }

            // The extender is disposed here without BindSkin(false), since the control itself is
            // going away.
            this.skinManager.DestroySkin(control);

            SkinForBaseClass extender = this.controlList[control] as SkinForBaseClass;
            if (extender != null)
            {
                this.controlList.Remove(control);
                extender.Dispose();
            }
        }

        private void ExtenderDestroyHandleHandler(Object sender, EventArgs e)
        {
            // The sender must be a SkinForBaseClass, and its HWnd is the key it was stored under.
            SkinForBaseClass extender = (SkinForBaseClass) sender;

            extender.DestroyHandleEvent -= extenderDestroyHandle;
            this.controlList.Remove(extender.HWnd);
            extender.Dispose();
        }

        /// <summary>
        /// Exposes the live table, not a copy.
        /// </summary>
        public SControlList ControlList
        {
            get { return controlList; }
        }

        /// <summary>
        /// One Hashtable holds both kinds of key: Control objects and IntPtr window handles. The
        /// values are the skin objects. SyncRoot is null and IsSynchronized is false.
        /// </summary>
        public sealed class SControlList : ICollection, IEnumerable, IDisposable
        {
            private Hashtable skincontrollHashtable;
            private bool disposed;

            /// <summary>
            /// Instantiates ExtenderList class with the specified default capacity.
            /// </summary>
            public SControlList(int cap)
            {
                this.skincontrollHashtable = new Hashtable(cap);
            }

            ~SControlList()
            {
                Dispose(false);
            }

            public bool IsSynchronized
            {
                get { return false; }
            }

            public Int32 Count
            {
                get { return this.skincontrollHashtable.Count; }
            }

            /// <summary>
            /// Copies values only, while enumeration yields DictionaryEntry key/value pairs.
            /// </summary>
            public void CopyTo(System.Array array, Int32 index)
            {
                this.skincontrollHashtable.Values.CopyTo(array, index);
            }

            public Object SyncRoot
            {
                get { return null; }
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return this.skincontrollHashtable.GetEnumerator();
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            /// <summary>
            /// Each value is cast to IDisposable in the foreach, so a value of any other type
            /// throws. Afterwards the table is null, and any further member call fails.
            /// </summary>
            internal void Dispose(Boolean disposing)
            {
                if (disposing && !disposed)
                {
                    ICollection values = this.skincontrollHashtable.Values;

                    foreach (IDisposable disp in values)
                    {
                        if (disp != null)
                        {
                            disp.Dispose();
                        }
                    }

                    this.skincontrollHashtable.Clear();
                    this.skincontrollHashtable = null;
                    this.disposed = true;
                }
            }

            [System.Runtime.CompilerServices.IndexerName("Item")]
            public Object this[System.Windows.Forms.Control control]
            {
                get { return this.skincontrollHashtable[control]; }
            }

            [System.Runtime.CompilerServices.IndexerName("Item")]
            public Object this[IntPtr hwnd]
            {
                get { return this.skincontrollHashtable[hwnd]; }
            }

            public Boolean IsReadOnly
            {
                get { return false; }
            }

            /// <summary>
            /// Hashtable.Add throws ArgumentException on a duplicate key, which is why callers
            /// check Exists first.
            /// </summary>
            public void Add(Control control, Object obj)
            {
                this.skincontrollHashtable.Add(control, obj);
            }

            public void Add(IntPtr hwnd, Object obj)
            {
                this.skincontrollHashtable.Add(hwnd, obj);
            }

            /// <summary>
            /// Removing a key that is not present does nothing.
            /// </summary>
            public void Remove(Control control)
            {
                this.skincontrollHashtable.Remove(control);
            }

            public void Remove(IntPtr hWnd)
            {
                this.skincontrollHashtable.Remove(hWnd);
            }

            public Boolean Exists(Control control)
            {
                return this.skincontrollHashtable.ContainsKey(control);
            }

            public Boolean Exists(IntPtr hWnd)
            {
                return this.skincontrollHashtable.ContainsKey(hWnd);
            }

            public void Clear()
            {
                this.skincontrollHashtable.Clear();
            }

            public System.Collections.ICollection Keys
            {
                get { return this.skincontrollHashtable.Keys; }
            }

            public System.Collections.ICollection Values
            {
                get { return this.skincontrollHashtable.Values; }
            }

            public Boolean IsFixedSize
            {
                get { return false; }
            }

            public Boolean Disposed
            {
                get { return this.disposed; }
            }
        }
    }
}
