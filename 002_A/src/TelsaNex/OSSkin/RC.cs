/*
 * Chooses the skin wrapper object for a native window from its window class name.
 * getWindowComponentObject looks the class up, ignoring case, in a table that is built on first
 * use. It then picks a wrapper type from the control type and, for buttons, scroll bars and
 * dialogs, from the window style or top-level flag read from the QN argument. Classes missing from
 * the table, and table entries that have no case in the switch, give null. newWindow instead wraps
 * any window as a PD without looking at its class.
 */
using System;
using System.Collections;
using A;

namespace TelsaNex.OSSkin
{  
    sealed class RC
    {
        /// <summary>
        /// CET
        /// </summary>
        static Hashtable m_winCtrlToCET;
        
        /// <summary>
        /// Guards the one-time build of the class table in winCtrlToCET.
        /// </summary>
        static object _lock = new object();
        
        /// <summary>
        /// These are Win32 window class names used as table keys. Lookups ignore case.
        /// </summary>
        static readonly string ButtonClass = @"Button";
        static readonly string ComboBoxClass = @"ComboBox";
        static readonly string ComboBoxExClass = @"ComboBoxEx32";
        static readonly string ComboLBoxClass = @"ComboLBox";
        static readonly string EditClass = @"Edit";
        static readonly string ListBoxClass = @"ListBox";
        static readonly string MDIClientClass = @"MDIClient";
        static readonly string ScrollBarClass = @"ScrollBar";
        static readonly string StaticClass = @"Static";
        static readonly string HeaderClass = @"SysHeader32";
        static readonly string ListViewClass = @"SysListView32";
        static readonly string TreeViewClass = @"SysTreeView32";
        static readonly string TabControlClass = @"SysTabControl32";
        static readonly string ToolbarWindow32Class = @"ToolbarWindow32";
        static readonly string ReBarWindow32Class = @"ReBarWindow32";
        static readonly string StatusbarWindow32Class = @"msctls_statusbar32";
        static readonly string TrackbarClass = @"msctls_trackbar32";
        static readonly string UpDownClass = @"msctls_updown32";
        static readonly string ProgressBarClass = @"msctls_progress32";
        static readonly string MonthCalClass = @"SysMonthCal32";
        static readonly string TravelControlClass = @"TravelBand";
        static readonly string TravelControlViewClass = @"ViewControlClass";
        /// <summary>
        /// #32770 and #32768 are the system class names for dialog boxes and menus.
        /// </summary>
        static readonly string DialogClass = @"#32770";
        static readonly string MenuClass = @"#32768";

        /// <summary>
        /// These are the Win32 button style values. They are compared with the low four bits of the
        /// window style.
        /// </summary>
        const int BS_PUSHBUTTON = 0;
        const int BS_DEFPUSHBUTTON = 1;
        const int BS_CHECKBOX = 2;
        const int BS_AUTOCHECKBOX = 3;
        const int BS_RADIOBUTTON = 4;
        const int BS_3STATE = 5;
        const int BS_AUTO3STATE = 6;
        const int BS_GROUPBOX = 7;
        const int BS_AUTORADIOBUTTON = 9;
        const int BS_OWNERDRAW = 11;
        /// <summary>
        /// These are the Win32 scroll bar style bits. Either one marks a size box or size grip
        /// rather than an ordinary scroll bar.
        /// </summary>
        const int SBS_SIZEBOX = 8;
        const int SBS_SIZEGRIP = 16;

        public static NB newWindow(IntPtr pWindow, QN pPackManager)
        {
            // A PD is created for any window, whatever its class.
            return new PD(pWindow, pPackManager);
        }

        /// <summary>
        /// Returns the wrapper for the window, or null when its class is unknown or its style is
        /// not handled. Each call creates a new object.
        /// </summary>
        public static XB getWindowComponentObject(IntPtr pWnd, string pWinClass, QN pPackManager)
        {
            XB component = null;
            Hashtable ht = winCtrlToCET;
            // A missing class gives null here. A null class name makes the Hashtable indexer throw
            // ArgumentNullException.
            object controlType = ht[pWinClass];
            if (controlType == null)
            {
                return component;
            }
            switch ( (ControlType)controlType )
            {
                case ControlType.ButtonControl:
                    // For example, a style of 0x50010003 masks to 3 (BS_AUTOCHECKBOX) and creates
                    // an AC. The values 8, 10 and 12 to 15 have no case, so they give null.
                    int style = pPackManager.windowStyle & 15;
                    switch (style)
                    {
                        case BS_PUSHBUTTON:
                        case BS_DEFPUSHBUTTON:
                            component = new NF(pWnd);
                            break;
                        case BS_CHECKBOX:
                        case BS_AUTOCHECKBOX:
                        case BS_3STATE:
                        case BS_AUTO3STATE:
                            component = new AC(pWnd);
                            break;
                        case BS_RADIOBUTTON:
                        case BS_AUTORADIOBUTTON:
                            component = new HJ(pWnd);
                            break;
                        case BS_GROUPBOX:
                            component = new VL(pWnd);
                            break;
                        case BS_OWNERDRAW:
                            component = new IJ(pWnd);
                            break;
                        default: break;
                    }
                    break;
                case ControlType.EditControl:
                    component = new PK(pWnd);
                    break;
                case ControlType.ListBoxControl:
                    component = new AM(pWnd);
                    break;
                case ControlType.ComboBoxControl:
                    component = new CM(pWnd);
                    break;
                case ControlType.ComboBoxExControl:
                    component = new MF(pWnd);
                    break;
                case ControlType.ComboLBoxControl:
                    component = new ZJ(pWnd);
                    break;
                case ControlType.StaticControl:
                    component = new UE(pWnd);
                    break;
                case ControlType.ScrollBarControl:
                    // For example, a style with bit 16 (SBS_SIZEGRIP) creates an MK. An ordinary
                    // scroll bar with neither bit set gives null.
                    if ((pPackManager.windowStyle & (SBS_SIZEBOX | SBS_SIZEGRIP)) != 0)
                        component = new MK(pWnd);
                    break;
                case ControlType.TabControlControl:
                    component = new TL(pWnd);
                    break;
                case ControlType.TrackbarControl:
                    component = new IF(pWnd);
                    break;
                case ControlType.ToolbarWindow32Control:
                    component = new LK(pWnd);
                    break;
                case ControlType.ReBarWindow32Control:
                    component = new TF(pWnd);
                    break;
                case ControlType.UpDownControl:
                    component = new VK(pWnd);
                    break;
                case ControlType.ListViewControl:
                    component = new CN(pWnd);
                    break;
                case ControlType.TreeViewControl:
                    component = new FL(pWnd);
                    break;
                case ControlType.HeaderControl:
                    component = new NativeHeaderWindow(pWnd);
                    break;
                case ControlType.MenuControl:
                    component = new GL(pWnd);
                    break;
                case ControlType.MonthCalControl:
                    component = new UF(pWnd);
                    break;
                case ControlType.TravelControl:
                    component = new TE(pWnd);
                    break;
                case ControlType.TravelControlView:
                    component = new NM(pWnd);
                    break;
                case ControlType.DialogControl:
                    // The same class gives XK for a top-level dialog and PD for one nested inside
                    // another window.
                    if (pPackManager.isTopLevel)
                        component = new XK(pWnd);
                    else
                        component = new PD(pWnd);
                    break;
                // MDIClient, status bar and progress bar classes are in the table but have no
                // case, so they end here with null.
                default: break;

            }
            return component;
        }

        /// <summary>
        /// The values are stored boxed in the table and cast back to this type in the switch.
        /// </summary>
        enum ControlType
        {
            StaticControl,
            ButtonControl,
            EditControl,
            DonotCare,
            ComboBoxControl,
            ComboBoxExControl,
            ComboLBoxControl,
            ListBoxControl,
            UpDownControl,
            TabControlControl,
            ProgressBarControl,
            TrackbarControl,
            ReBarWindow32Control,
            ToolbarWindow32Control,
            StatusbarWindow32Control,
            ListViewControl,
            TreeViewControl,
            HeaderControl,
            ScrollBarControl,
            MDIClientControl,
            MonthCalControl,
            DialogControl,
            TravelControl,
            TravelControlView,
            MenuControl
        }

        /// <summary>
        /// Fills the class table. It is called only from winCtrlToCET while _lock is held.
        /// </summary>
        static void _createControlTypeHash()
        {
            // OrdinalIgnoreCase makes "button", "Button" and "BUTTON" all find the ButtonControl
            // entry.
            m_winCtrlToCET = new Hashtable( StringComparer.OrdinalIgnoreCase );

            m_winCtrlToCET[ButtonClass] = ControlType.ButtonControl;
            m_winCtrlToCET[ComboBoxClass] = ControlType.ComboBoxControl;
            m_winCtrlToCET[ComboBoxExClass] = ControlType.ComboBoxExControl;
            m_winCtrlToCET[EditClass] = ControlType.EditControl;
            m_winCtrlToCET[ListBoxClass] = ControlType.ListBoxControl;
            m_winCtrlToCET[ComboLBoxClass] = ControlType.ComboLBoxControl;
            m_winCtrlToCET[MDIClientClass] = ControlType.MDIClientControl;
            m_winCtrlToCET[ScrollBarClass] = ControlType.ScrollBarControl;
            m_winCtrlToCET[StaticClass] = ControlType.StaticControl;
            m_winCtrlToCET[HeaderClass] = ControlType.HeaderControl;
            m_winCtrlToCET[ListViewClass] = ControlType.ListViewControl;
            m_winCtrlToCET[TreeViewClass] = ControlType.TreeViewControl;
            m_winCtrlToCET[TabControlClass] = ControlType.TabControlControl;
            m_winCtrlToCET[ToolbarWindow32Class] = ControlType.ToolbarWindow32Control;
            m_winCtrlToCET[ReBarWindow32Class] = ControlType.ReBarWindow32Control;
            m_winCtrlToCET[StatusbarWindow32Class] = ControlType.StatusbarWindow32Control;
            m_winCtrlToCET[TrackbarClass] = ControlType.TrackbarControl;
            m_winCtrlToCET[UpDownClass] = ControlType.UpDownControl;
            m_winCtrlToCET[ProgressBarClass] = ControlType.ProgressBarControl;
            m_winCtrlToCET[MonthCalClass] = ControlType.MonthCalControl;
            m_winCtrlToCET[TravelControlClass] = ControlType.TravelControl;
            m_winCtrlToCET[TravelControlViewClass] = ControlType.TravelControlView;
            m_winCtrlToCET[DialogClass] = ControlType.DialogControl;
            m_winCtrlToCET[MenuClass] = ControlType.MenuControl;
        }

        public static Hashtable winCtrlToCET
        {
            get
            {
                // The outer check skips the lock once the table exists. The inner check stops a
                // thread that waited on the lock from building the table a second time.
                if ( m_winCtrlToCET == null )
                {
                    lock (_lock)
                    {
                        if ( m_winCtrlToCET == null )
                        {
                            _createControlTypeHash();
                        }
                    }
                }
                return m_winCtrlToCET;
            }
        }
    }       
}
