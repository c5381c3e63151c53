/*
 * Drives skinning for the windows of a thread. The constructor checks ND.E, registers eight
 * callbacks with ND.I and creates an MM tracker whose FB collection maps window handles to wrapper
 * objects. TC loads a compressed skin resource into an SJ and builds the GJ renderer. UC then
 * copies the stored options to that renderer and, as chosen by DK flags, pushes it to the tracked
 * windows, shadows and system colors. The CK factory methods wrap new forms, controls and native
 * windows, attach the current renderer and decide through the ShouldSkin rules whether each one is
 * drawn skinned; YC and ZC switch skinning off and on, and SC() tears everything down once.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Implements CK for the tracker and LJ for the registered callbacks; the many option fields
	/// are only stored by the setter properties and reach the renderer when TC or UC runs.
	/// </summary>
	sealed class EK : CK, LJ
	{
		/// <summary>
		/// Passed with BD.FB to ND.E in the constructor; a false result aborts construction.
		/// </summary>
		private const string HookVersionKey = "\\OSSkin\\3.1.3.9";
		/// <summary>
		/// Its FB collection is the handle-to-wrapper lookup used by every callback and refresh
		/// loop below.
		/// </summary>
		private MM tracker;
		/// <summary>
		/// Null until TC accepts a skin; the factory methods skip renderer assignment while it is
		/// null.
		/// </summary>
		private GJ renderer;
		private UL shadowRenderer;
		private SJ skinData;
		private TelsaNex.OSSkin.ToolStripRenderStyle toolStripStyle;
		private MD hookCallbacks;
		private UD imageCache;
		private TelsaNex.OSSkin.TargetControls targetControls;
		private TelsaNex.OSSkin.ShadowStyle shadowStyle;
		private TelsaNex.OSSkin.SkinMode skinMode;
		private Brush controlBrush;
		private Pen controlPen;
		private Color controlColor;
		private Color activeCaptionTextColor;
		private Color inactiveCaptionTextColor;
		private string includeTag;
		private string excludeTag;
		/// <summary>
		/// True only during AD's call into tracker.T, so windows handled in that call are skinned
		/// whatever the target rules say.
		/// </summary>
		private bool forceSkin;
		private bool enabled;
		private bool showShadows;
		private bool rendererOptionJP;
		private bool skinDialogs;
		private bool skinNativeWindows;
		private bool rendererOptionOB;
		private bool rendererOptionPB;
		private bool skinSystemColors;
		private bool hookOptionL;
		private bool hookOptionBB;
		private bool rendererOptionRB;
		private bool rendererOptionNB;
		private bool rendererOptionID;
		private bool rendererOptionHD;
		private bool rendererOptionKP;
		private bool rendererOptionSC;
		/// <summary>
		/// Set by the first UC; until then both ShouldSkin overloads answer false unless forceSkin
		/// is set.
		/// </summary>
		private bool activated;
		private bool rendererOptionVD;
		private bool rendererOptionWD;
		private bool disposed;

		public EK(TelsaNex.OSSkin.SkinMode mode)
		{
			// One 256x256 cache is shared by the shadow renderer created here and by each GJ
			// renderer that TC builds.
			imageCache = new UD(new Size(256, 256));
			targetControls = TelsaNex.OSSkin.TargetControls.FormsAndControls;
			rendererOptionRB = false;
			showShadows = true;
			shadowStyle = TelsaNex.OSSkin.ShadowStyle.Bold;
			rendererOptionNB = true;
			rendererOptionJP = false;
			hookOptionL = true;
			skinSystemColors = true;
			hookOptionBB = true;
			enabled = true;
			skinDialogs = true;
			skinNativeWindows = true;
			rendererOptionPB = true;
			rendererOptionOB = true;
			rendererOptionHD = true;
			rendererOptionKP = true;
			skinMode = mode;
			rendererOptionID = true;
			rendererOptionVD = true;
			rendererOptionWD = true;
			activeCaptionTextColor = SystemColors.ActiveCaptionText;
			inactiveCaptionTextColor = SystemColors.InactiveCaptionText;
			shadowRenderer = new UL(imageCache);
			// The shadow renderer takes the enum's integer value; UC applies it again after NE
			// changes shadowStyle.
			shadowRenderer.S = (int)shadowStyle;
			// Construction stops with an exception if ND.E reports failure, before any callback is
			// registered.
			if (!ND.E(global::A.BD.FB, HookVersionKey))
			{
				throw new Exception("Unable to initialize hook manager for current thread");
			}
			// Each delegate targets an explicit LJ implementation below, so the struct handed to
			// ND.I routes calls back into this instance, and the field keeps the delegates
			// referenced for the object's lifetime.
			hookCallbacks = default(MD);
			hookCallbacks.A = new DD(((LJ)this).OB);
			hookCallbacks.he = new ED(((LJ)this).PB);
			hookCallbacks.hf = new FD(((LJ)this).QB);
			hookCallbacks.hg = new GD(((LJ)this).RB);
			hookCallbacks.hh = new HD(((LJ)this).SB);
			hookCallbacks.hi = new ID(((LJ)this).TB);
			hookCallbacks.hj = new JD(((LJ)this).UB);
			hookCallbacks.hk = new KD(((LJ)this).VB);
			ND.I(ref hookCallbacks);
			// Automatic mode creates the tracker with JM.B and any other mode with JM.A; the same
			// mode test gates tracker.V in UC and ZC and the full flag set in SetHooks.
			if (skinMode == TelsaNex.OSSkin.SkinMode.Automatic)
			{
				this.tracker = new MM((CK)this, MM.JM.B);
			}
			else
			{
				this.tracker = new MM((CK)this, MM.JM.A);
			}
		}

		/// <summary>
		/// Indexed by the SkinStyle value in TC; a style whose value is 4 picks Office2007
		/// (Blue).dat, loaded as TelsaNex.OSSkin.TelsaNex.OSSkin.Resources.Office2007 (Blue).dat.
		/// </summary>
		private static string[] SkinResourceNames = new string[] { 
        "XP (Blue).dat", "XP (Silver).dat", "XP (Olive).dat", "XP (Royale).dat", 
        "Office2007 (Blue).dat", "Office2007 (Black).dat", "Office2007 (Silver).dat", "Vista (Basic).dat", "Vista (Black).dat", "Vista (Silver).dat", "Aero (Blue).dat", "Aero (Blue).dat", "Aero (Black).dat", "Aero (Silver).dat", "OSX (Panther).dat", "OSX (Tiger).dat", 
        "OSX (Panther).dat", "OSX (Leopard).dat", "OSX (iTunes).dat", "OSX (Brushed).dat", "OSX (Brushed).dat"
     };


		/// <summary>
		/// The finalizer passes false, which the guard in SC(bool) turns into a no-op; only an
		/// explicit SC() releases resources.
		/// </summary>
		~EK()
		{
			this.SC(false);
		}

		public void SC()
		{
			this.SC(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The body runs at most once because of the disposed flag. ND.F runs first, the tracker is
		/// stopped with W before it is disposed, then renderer, shadow renderer, cache and skin are
		/// released; brush and pen are only dropped, not disposed.
		/// </summary>
		internal void SC(bool disposing)
		{
			if (disposing && !disposed)
			{
				ND.F();

				if (tracker != null)
				{
					tracker.W();
					tracker.Dispose();
				}
				if (renderer != null)
				{
					renderer.Dispose();
				}
				if (shadowRenderer != null)
				{
					shadowRenderer.Dispose();
				}
				if (imageCache != null)
				{
					imageCache.Dispose();
				}
				if (skinData != null)
				{
					skinData.Dispose();
				}
				tracker = null;
				renderer = null;
				shadowRenderer = null;
				controlBrush = null;
				controlPen = null;
				imageCache = null;
				skinData = null;
				disposed = true;
			}
		}


		/// <summary>
		/// Wraps a form via EC.Y. Unless info.PB is set, a form flagged by info.MB or with a
		/// Transparent BackColor is never skinned. The Forms target clears XL, the shadow is
		/// configured without a refresh, and the renderer and skin state are applied only once TC
		/// has built a renderer.
		/// </summary>
		NB CK.WB(Form form, QN info)
		{
			NC formWindow = global::A.EC.Y(form, info);
			if (formWindow != null)
			{
				bool shouldSkin = this.ShouldSkin(form);
				if (!info.PB)
				{
					if (info.MB || form.BackColor.ToKnownColor() == KnownColor.Transparent)
					{
						shouldSkin = false;
					}
				}
				if (targetControls == TelsaNex.OSSkin.TargetControls.Forms)
				{
					formWindow.XL = false;
				}
				this.ConfigureShadow(formWindow, false);
				if (renderer != null)
				{
					formWindow.CJ = renderer;
					formWindow.ZI(shouldSkin);
				}
			}
			return formWindow;
		}

		/// <summary>
		/// Native dialogs are wrapped only when both skinDialogs and skinNativeWindows are on, and
		/// are then always skinned without consulting ShouldSkin; otherwise null is returned.
		/// </summary>
		NB CK.YB(IntPtr handle, QN info)
		{
			NB window = null;
			if (skinDialogs && skinNativeWindows)
			{
				window = RC.newWindow(handle, info);
				if (window != null)
				{
					if (window is MC)
					{
						this.ConfigureShadow((MC)window, false);
					}
					if (renderer != null)
					{
						window.CJ = renderer;
						window.ZI(true);
					}
				}
			}
			return window;
		}

		/// <summary>
		/// When the wrapper reports FJ and the control has a string Tag, the tag is first copied to
		/// its children so TaggedControls filtering treats them like the parent.
		/// </summary>
		NB CK.XB(Control control)
		{
			NB window = EC.Z(control);
			if (window != null)
			{
				if (window.FJ && control.Tag != null && control.Tag is string)
				{
					PropagateTag(control, control.Tag);
				}
				bool shouldSkin = this.ShouldSkin(control);
				if (renderer != null)
				{
					window.CJ = renderer;
					window.ZI(shouldSkin);
				}
			}
			return window;
		}

		/// <summary>
		/// Nothing is wrapped while skinNativeWindows is off. With tracker.EB set, class #32768 is
		/// refused, other classes are wrapped only if skinDialogs is on, and the result is always
		/// skinned; with EB clear, ShouldSkin(handle, className) decides.
		/// </summary>
		NB CK.ZB(IntPtr handle, string className, QN info)
		{
			NB window = null;
			if (skinNativeWindows)
			{
				if (this.tracker.EB && className[0] == '#' && className == "#32768")
				{
					return null;
				}
				if (!this.tracker.EB || skinDialogs && this.tracker.EB)
				{
					window = RC.getWindowComponentObject(handle, className, info);
					if (window != null)
					{
						bool shouldSkin;
						if (this.tracker.EB)
						{
							shouldSkin = true;
						}
						else
						{
							shouldSkin = this.ShouldSkin(handle, className);
						}
						if (this.renderer != null)
						{
							window.CJ = this.renderer;
							window.ZI(shouldSkin);
						}
					}
				}
			}
			return window;
		}

		/// <summary>
		/// CC, AC and BC are required by CK but do nothing here.
		/// </summary>
		void CK.CC(IntPtr handle)
		{
		}

		void CK.AC(NB window)
		{
		}

		void CK.BC(NB window)
		{
		}

		/// <summary>
		/// These callbacks look the handle up in tracker.FB and forward to the PB wrapper; an
		/// untracked handle or one of another type answers true for the bool callbacks and 0 for
		/// the int ones.
		/// </summary>
		bool LJ.OB(IntPtr handle, int index, bool value)
		{
			PB pB = this.tracker.FB[handle] as PB;
			return pB == null || pB.RJ(handle, index, value);
		}

		bool LJ.PB(IntPtr handle, int index, uint value)
		{
			PB pB = this.tracker.FB[handle] as PB;
			return pB == null || pB.SJ(handle, index, value);
		}

		int LJ.QB(IntPtr handle, int index, int value, bool flag)
		{
			PB pB = this.tracker.FB[handle] as PB;
			if (pB != null)
			{
				return pB.TJ(handle, index, value, flag);
			}
			return 0;
		}

		bool LJ.RB(IntPtr handle, int index, ref B value)
		{
			PB pB = this.tracker.FB[handle] as PB;
			return pB == null || pB.UJ(handle, index, ref value);
		}

		int LJ.SB(IntPtr handle, int index, ref B value, bool flag)
		{
			PB pB = this.tracker.FB[handle] as PB;
			if (pB != null)
			{
				return pB.VJ(handle, index, ref value, flag);
			}
			return 0;
		}

		/// <summary>
		/// TB, UB and VB forward straight to the current renderer through EJ or FJ and do not
		/// consult tracker.FB.
		/// </summary>
		bool LJ.TB(IntPtr handle, ref MB.g rect, int x, int y)
		{
			return ((EJ)this.renderer).AG(handle, ref rect, x, y);
		}

		bool LJ.UB(IntPtr handle, ref MB.g rect, int x, int y)
		{
			return ((EJ)this.renderer).BG(handle, ref rect, x, y);
		}

		int LJ.VB(IntPtr handle, IntPtr hdc, int part, int state, ref MB.g rect, IntPtr clipRect)
		{
			return ((FJ)this.renderer).XE(handle, hdc, part, state, ref rect, clipRect);
		}

		/// <summary>
		/// Loads a skin only while enabled. The resource is inflated and parsed as SJ, and only a
		/// skin whose JB is exactly "5.0.0" replaces the current one; otherwise the new SJ is
		/// disposed and the old skin and renderer stay in place.
		/// </summary>
		internal void TC(TelsaNex.OSSkin.SkinStyle style)
		{
			if (enabled)
			{
				string name = SkinResourceNames[(int)style];
				using (Stream stream = this.LoadCompressedResource("TelsaNex.OSSkin.TelsaNex.OSSkin.Resources." + name))
				{
					SJ loadedSkin = new SJ(stream);
					if (loadedSkin.JB == "5.0.0")
					{
						if (skinData != null)
						{
							skinData.Dispose();
						}
						if (renderer != null)
						{
							renderer.Dispose();
						}
						skinData = loadedSkin;
						renderer = new GJ(skinData, imageCache);
						// RB, TB and OB take the inverse of their stored flags, and SC is forced
						// on here while UC sets it from IE's value.
						renderer.RB = !rendererOptionRB;
						renderer.TB = !skinSystemColors;
						renderer.JP = rendererOptionJP;
						renderer.NB = rendererOptionNB;
						renderer.PB = rendererOptionPB;
						renderer.OB = !rendererOptionOB;
						renderer.SC = true;
						renderer.HD = rendererOptionHD;
						renderer.KP = rendererOptionKP;
						renderer.ID = rendererOptionID;
						renderer.VD = rendererOptionVD;
						renderer.WD = rendererOptionWD;
						LL rendererStyle = this.ToRendererStyle(toolStripStyle);
						renderer.AF = new OL(renderer, rendererStyle);
						// A skin whose IB equals MacOSX, ignoring case, gets a tool strip renderer
						// without rounded edges.
						if (string.Compare(skinData.IB, "MacOSX", StringComparison.OrdinalIgnoreCase) == 0)
						{
							((OL)(object)renderer.AF).RoundedEdges = false;
						}
						// Pushes values from the skin's HC record to ND.N by index; index 15 takes
						// SystemInformation.MenuHeight and index 92 is set to 0.
						ND.N(4, skinData.HC.ND);
						ND.N(30, skinData.HC.ND);
						ND.N(31, skinData.HC.ND);
						ND.N(51, skinData.HC.QD);
						ND.N(52, skinData.HC.QD);
						ND.N(53, skinData.HC.QD);
						ND.N(32, skinData.HC.PD);
						ND.N(33, skinData.HC.PD);
						ND.N(7, skinData.HC.OD);
						ND.N(8, skinData.HC.OD);
						ND.N(2, skinData.HC.VD);
						ND.N(3, skinData.HC.WD);
						ND.N(15, SystemInformation.MenuHeight);
						ND.N(92, 0);
						// The skin's color array is patched before ND.M: entries 9 and 19 take the
						// stored caption text colors as Win32 color values, and when FK.U holds,
						// entry 4 copies entry 15.
						int[] array = skinData.HB();
						array[9] = ColorTranslator.ToWin32(activeCaptionTextColor);
						array[19] = ColorTranslator.ToWin32(inactiveCaptionTextColor);
						if (FK.U)
						{
							array[4] = array[15];
						}
						ND.M(array);
					}
					else
					{
						loadedSkin.Dispose();
					}
				}
			}
		}

		/// <summary>
		/// Does nothing until TC has loaded a skin, or while disabled. The first call marks the
		/// manager activated, which opens the ShouldSkin rules, and in Automatic mode starts the
		/// tracker with V. Options are copied to the renderer before the flag checks, so every
		/// refresh step sees them.
		/// </summary>
		internal void UC(DK changes)
		{
			if (skinData != null && enabled)
			{
				this.ApplySystemSetting();
				if (!activated)
				{
					activated = true;
					if (skinMode == TelsaNex.OSSkin.SkinMode.Automatic)
					{
						tracker.V();
					}
				}
				this.SetHooks(true);
				renderer.TB = !skinSystemColors;
				renderer.RB = !rendererOptionRB;
				renderer.JP = rendererOptionJP;
				renderer.NB = rendererOptionNB;
				renderer.PB = true;
				renderer.PB = rendererOptionPB;
				renderer.OB = !rendererOptionOB;
				renderer.SC = rendererOptionSC;
				renderer.HD = rendererOptionHD;
				renderer.KP = rendererOptionKP;
				shadowRenderer.S = (int)shadowStyle;
				renderer.VD = rendererOptionVD;
				renderer.WD = rendererOptionWD;
				// Each DK bit selects one step, tested against DK.A (zero); for example DK.C |
				// DK.D (0x06) reassigns the renderer everywhere and reconfigures shadows, and DK.H
				// runs all six steps.
				if ((changes & DK.C) != DK.A)
				{
					this.ApplyRendererToAll();
				}
				if ((changes & DK.F) != DK.A)
				{
					this.UpdateToolStripRenderer();
				}
				if ((changes & DK.B) != DK.A)
				{
					this.UpdateSkinnedState();
				}
				if ((changes & DK.E) != DK.A)
				{
					this.RefreshSystemColors();
				}
				if ((changes & DK.G) != DK.A)
				{
					this.BroadcastThemeChange(TelsaNex.OSSkin.TargetControls.FormsAndControls);
				}
				if ((changes & DK.D) != DK.A)
				{
					this.UpdateAllShadows();
				}
			}
		}

		/// <summary>
		/// Stores the inverse of value in XL and repaints the control with its children; controls
		/// without a handle or not tracked as OB are ignored.
		/// </summary>
		internal void VC(Control control, bool value)
		{
			if (control.IsHandleCreated)
			{
				OB oB = tracker.FB[control.Handle] as OB;
				if (oB != null)
				{
					oB.XL = !value;
					control.Invalidate(true);
				}
			}
		}

		/// <summary>
		/// Same lookup as VC, but stores value in ZL unchanged.
		/// </summary>
		internal void WC(Control control, bool value)
		{
			if (control.IsHandleCreated)
			{
				OB oB = tracker.FB[control.Handle] as OB;
				if (oB != null)
				{
					oB.ZL = value;
					control.Invalidate(true);
				}
			}
		}

		/// <summary>
		/// Points the SB wrapper's SK at target and repaints only the control itself.
		/// </summary>
		internal void XC(Control control, Control target)
		{
			if (control.IsHandleCreated)
			{
				SB sB = tracker.FB[control.Handle] as SB;
				if (sB != null)
				{
					sB.SK = target;
					control.Invalidate();
				}
			}
		}

		/// <summary>
		/// Disables once: SetHooks(false) clears the flags, ND.J and tracker.W run, system colors
		/// are refreshed if they had been skinned, and a FormsAndControls theme change is
		/// broadcast.
		/// </summary>
		internal void YC()
		{
			if (enabled)
			{
				enabled = false;
				this.SetHooks(false);
				ND.J();
				tracker.W();
				if (skinSystemColors)
				{
					this.RefreshSystemColors();
				}
				this.BroadcastThemeChange(TelsaNex.OSSkin.TargetControls.FormsAndControls);
			}
		}

		/// <summary>
		/// Undoes YC by setting the flags again and registering the same hookCallbacks through
		/// ND.I. Only Automatic mode restarts the tracker and refreshes colors and visible shadows;
		/// enabled is set after that work and before the broadcast.
		/// </summary>
		internal void ZC()
		{
			if (!enabled)
			{
				this.SetHooks(true);
				ND.I(ref hookCallbacks);
				if (skinMode == TelsaNex.OSSkin.SkinMode.Automatic)
				{
					tracker.V();
					if (skinSystemColors)
					{
						this.RefreshSystemColors();
					}
					this.RefreshVisibleShadows();
				}
				enabled = true;
				this.BroadcastThemeChange(TelsaNex.OSSkin.TargetControls.FormsAndControls);
			}
		}

		internal void AD(Form form)
		{
			this.AD(form, true);
		}

		internal void BD(Form form)
		{
			this.BD(form, true);
		}

		/// <summary>
		/// forceSkin is raised only around tracker.T and cleared right after; a Form also gets its
		/// shadow refreshed.
		/// </summary>
		internal void AD(Control control, bool includeChildren)
		{
			if (enabled && control.IsHandleCreated)
			{
				forceSkin = true;
				tracker.T(control.Handle, includeChildren);
				forceSkin = false;
				if (control is Form)
				{
					this.RefreshFormShadow((Form)control);
				}
			}
		}

		/// <summary>
		/// Like AD, requires skinning enabled and a created handle, otherwise nothing happens.
		/// </summary>
		internal void BD(Control control, bool includeChildren)
		{
			if (enabled && control.IsHandleCreated)
			{
				tracker.U(control.Handle, includeChildren);
			}
		}

		/// <summary>
		/// Returns a new MemoryStream holding the inflated resource, rewound to position 0; the
		/// caller owns and disposes it, as TC does with its using block.
		/// </summary>
		private Stream LoadCompressedResource(string resourceName)
		{
			using (Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			{
				MemoryStream memoryStream = new MemoryStream();
				using (DeflateStream deflateStream = new DeflateStream(manifestResourceStream, CompressionMode.Decompress))
				{
					int num = 0;
					byte[] array = new byte[16384];
					// Copies in 16384-byte chunks until Read returns 0; the final zero-length
					// write adds nothing.
					do
					{
						num = deflateStream.Read(array, 0, 16384);
						memoryStream.Write(array, 0, num);
					}
					while (num != 0);
				}
				memoryStream.Position = 0;
				return memoryStream;
			}
		}

		/// <summary>
		/// Works on an array copy of the tracked windows, and every window gets the new renderer
		/// before BJ is called on any of them.
		/// </summary>
		private void ApplyRendererToAll()
		{
			NB[] array = new NB[tracker.FB.Count];
			tracker.FB.M.CopyTo(array, 0);
			for (int i = 0; i < array.Length; i++)
			{
				array[i].CJ = renderer;
			}
			for (int i = 0; i < array.Length; i++)
			{
				array[i].BJ();
			}
		}

		/// <summary>
		/// Windows with a JJ control use the control rules; the rest use the handle rules with an
		/// empty class name, so only a parent control can make them skinned. Form wrappers get XL
		/// cleared for the Forms target and set otherwise, and AL runs when DJ already equals the
		/// new state.
		/// </summary>
		private void UpdateSkinnedState()
		{
			NB[] array = new NB[tracker.FB.Count];
			tracker.FB.M.CopyTo(array, 0);
			for (int i = 0; i < array.Length; i++)
			{
				NB window = array[i];
				bool shouldSkin = false;
				if (window.JJ != null)
				{
					shouldSkin = this.ShouldSkin(window.JJ);
					if (window is NC)
					{
						NC formWindow = (NC)window;
						if (targetControls == TelsaNex.OSSkin.TargetControls.Forms)
						{
							formWindow.XL = false;
						}
						else
						{
							formWindow.XL = true;
						}
						if (formWindow.DJ == shouldSkin)
						{
							formWindow.AL();
						}
					}
				}
				else
				{
					shouldSkin = this.ShouldSkin(window.IJ, "");
				}
				window.ZI(shouldSkin);
				// Skinned MC windows get their shadow set up: EV runs first if DL.HJ is false,
				// then the shadow is reconfigured and refreshed.
				if (shouldSkin && window is MC)
				{
					MC shadowWindow = (MC)window;
					if (!shadowWindow.DL.HJ)
					{
						shadowWindow.DL.EV();
					}
					this.ConfigureShadow(shadowWindow, true);
				}
			}
		}

		/// <summary>
		/// Rebuilds the OL tool strip renderer from toolStripStyle and pushes it only to UJ
		/// windows.
		/// </summary>
		private void UpdateToolStripRenderer()
		{
			LL rendererStyle = this.ToRendererStyle(toolStripStyle);
			renderer.AF = new OL(renderer, rendererStyle);
			NB[] array = new NB[tracker.FB.Count];
			tracker.FB.M.CopyTo(array, 0);
			for (int i = 0; i < array.Length; i++)
			{
				if (array[i] is UJ)
				{
					array[i].CJ = renderer;
					array[i].BJ();
				}
			}
		}

		/// <summary>
		/// Covers every MC window, skinned or not; RefreshVisibleShadows limits the same work to
		/// windows with DJ set.
		/// </summary>
		private void UpdateAllShadows()
		{
			System.Collections.ICollection windows = tracker.FB.M;
			foreach (NB window in windows)
			{
				if (window is MC)
				{
					this.ConfigureShadow((MC)window, true);
				}
			}
		}

		/// <summary>
		/// Small shadow style selects OM.E and every other style OM.D; MV follows showShadows. BJ
		/// runs only when refresh is true, so WB and YB set up new windows without it.
		/// </summary>
		private void ConfigureShadow(MC window, bool refresh)
		{
			RM shadow = window.DL;
			shadow.CJ = shadowRenderer;
			shadow.KV = ((shadowStyle != TelsaNex.OSSkin.ShadowStyle.Small) ? OM.D : OM.E);
			shadow.MV = showShadows;
			if (refresh)
			{
				shadow.BJ();
			}
		}

		/// <summary>
		/// Reflection calls the non-public static InitColorTable of System.Drawing's
		/// KnownColorTable; any exception is swallowed so the Control color, brush and pen are
		/// still re-read and ND.K(21u) still runs.
		/// </summary>
		private void RefreshSystemColors()
		{
			try
			{
				Type type = typeof(KnownColor).Assembly.GetType("System.Drawing.KnownColorTable");
				type.InvokeMember("InitColorTable", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, null, null);
			}
			catch
			{
			}
			controlColor = SystemColors.Control;
			controlBrush = SystemBrushes.Control;
			controlPen = SystemPens.Control;
			ND.K(21u);
		}

		private void RefreshVisibleShadows()
		{
			System.Collections.ICollection windows = tracker.FB.M;
			foreach (NB window in windows)
			{
				if (window is MC && window.DJ)
				{
					MC shadowWindow = (MC)window;
					if (!shadowWindow.DL.HJ)
					{
						shadowWindow.DL.EV();
					}
					this.ConfigureShadow(shadowWindow, true);
				}
			}
		}

		/// <summary>
		/// Called after AD; acts only if the form is tracked as MC with DJ set.
		/// </summary>
		private void RefreshFormShadow(Form form)
		{
			MC mC = tracker.FB[form.Handle] as MC;
			if (mC != null && mC.DJ)
			{
				if (!mC.DL.HJ)
				{
					mC.DL.EV();
				}
				this.ConfigureShadow(mC, true);
			}
		}

		/// <summary>
		/// Automatic mode with install turns EB and Q on, sets the rest from the options with
		/// hookOptionL driving both L and CB, and calls ND.R only on FK.S with skinned system
		/// colors. Any other case sets EB to install and clears the rest, so outside Automatic mode
		/// SetHooks(true) enables EB alone.
		/// </summary>
		private void SetHooks(bool install)
		{
			if (skinMode == TelsaNex.OSSkin.SkinMode.Automatic && install != false)
			{
				ND.X(global::A.BD.EB, true);
				ND.X(global::A.BD.Z, skinSystemColors);
				ND.X(global::A.BD.L, hookOptionL);
				ND.X(global::A.BD.CB, hookOptionL);
				ND.X(global::A.BD.BB, hookOptionBB);
				ND.X(global::A.BD.Q, true);
				ND.Q(true);
				if (FK.S && skinSystemColors)
				{
					ND.R(SL.K.F, true);
				}
			}
			else
			{
				ND.X(global::A.BD.EB, install);
				ND.X(global::A.BD.L, false);
				ND.X(global::A.BD.Z, false);
				ND.X(global::A.BD.CB, false);
				ND.X(global::A.BD.BB, false);
				ND.X(global::A.BD.Q, false);
				ND.Q(false);
				ND.R(SL.K.F, false);
			}
		}

		/// <summary>
		/// The target travels as the IntPtr argument beside ThemeChangeCallback; KeepAlive holds
		/// the delegate until MB.A has returned.
		/// </summary>
		private void BroadcastThemeChange(TelsaNex.OSSkin.TargetControls target)
		{
			MB.d callback = ThemeChangeCallback;
			global::A.MB.A(global::A.MB.A(), callback, new IntPtr((int)target));
			System.GC.KeepAlive(callback);
		}

		/// <summary>
		/// Reads the target back from lParam, calls MB.B with 1281u for Forms and 1413u for any
		/// other target, and returns true for every window.
		/// </summary>
		private static bool ThemeChangeCallback(IntPtr hWnd, IntPtr lParam)
		{
			TelsaNex.OSSkin.TargetControls targetControls = (TelsaNex.OSSkin.TargetControls)lParam.ToInt32();
			if (targetControls == TelsaNex.OSSkin.TargetControls.Forms)
			{
				global::A.MB.B(hWnd, IntPtr.Zero, IntPtr.Zero, 1281u);
			}
			else
			{
				global::A.MB.B(hWnd, IntPtr.Zero, IntPtr.Zero, 1413u);
			}
			return true;
		}

		/// <summary>
		/// Sets the tag on every child; recursion stops below a TabControl, so its pages get the
		/// tag but their contents do not.
		/// </summary>
		private void PropagateTag(Control parent, object tag)
		{
			bool isTabControl = parent is TabControl;
			Control.ControlCollection controls = parent.Controls;
			for (int i = 0; i < controls.Count; i++)
			{
				Control control = controls[i];
				control.Tag = tag;
				if (!isTabControl && control.Controls.Count > 0)
				{
					this.PropagateTag(control, tag);
				}
			}
		}

		/// <summary>
		/// forceSkin overrides everything; otherwise targetControls decides once activated. For
		/// TaggedControls with includeTag "a", only controls whose Tag text is "a" qualify; with no
		/// includeTag and excludeTag "b", all but Tag "b" qualify; with neither, all qualify.
		/// </summary>
		private bool ShouldSkin(Control control)
		{
			if (forceSkin)
			{
				return true;
			}
			bool result = false;
			if (activated)
			{
				switch (targetControls)
				{
					case TelsaNex.OSSkin.TargetControls.None:
						break;
					case TelsaNex.OSSkin.TargetControls.FormsAndControls:
						result = true;
						break;
					case TelsaNex.OSSkin.TargetControls.Forms:
						if (control is Form)
						{
							result = true;
						}
						break;
					case TelsaNex.OSSkin.TargetControls.Controls:
						if (!(control is Form))
						{
							result = true;
						}
						break;
					case TelsaNex.OSSkin.TargetControls.TaggedControls:
						if (includeTag != null && includeTag != "")
						{
							if (control.Tag != null && includeTag == control.Tag.ToString())
							{
								result = true;
							}
						}
						else if (excludeTag != null && excludeTag != "")
						{
							result = true;
							if (control.Tag != null && excludeTag == control.Tag.ToString())
							{
								result = false;
							}
						}
						else
						{
							result = true;
						}
						break;
				}
			}
			// A TabPage whose parent has a handle follows the parent instead, and when the parent
			// qualifies it is skinned only if the parent's handle is already tracked in FB.
			if (control is TabPage && control.Parent != null && control.Parent.IsHandleCreated)
			{
				result = this.ShouldSkin(control.Parent);
				if (result)
				{
					return control.Parent.IsHandleCreated && this.tracker.FB.J(control.Parent.Handle);
				}
			}

			return result;
		}

		/// <summary>
		/// Needs activated and either tracker.EB or a target other than None. A parent that is a
		/// WinForms control applies its rules, any other parent counts only for class ComboLBox,
		/// and a window whose MB.rj result is zero is never skinned.
		/// </summary>
		private bool ShouldSkin(IntPtr handle, string className)
		{
			if (forceSkin)
			{
				return true;
			}
			bool result = false;
			if (activated && (this.tracker.EB || targetControls != TelsaNex.OSSkin.TargetControls.None))
			{
				IntPtr parent = global::A.MB.rj(handle);
				if (parent != IntPtr.Zero)
				{
					Control control = Control.FromHandle(parent);
					result = ((control != null) ? this.ShouldSkin(control) : (className == "ComboLBox"));
				}
			}
			return result;
		}

		/// <summary>
		/// OfficeAuto reads skinData.JC, so it needs a loaded skin: an XP skin maps its JC.O name
		/// (Blue, Olive, Silver, Royale) to the matching style and anything else gives LL.A.
		/// Unlisted values give LL.B.
		/// </summary>
		private LL ToRendererStyle(TelsaNex.OSSkin.ToolStripRenderStyle style)
		{
			switch (style)
			{
				case TelsaNex.OSSkin.ToolStripRenderStyle.System:
					return LL.A;
				case TelsaNex.OSSkin.ToolStripRenderStyle.Professional:
					return LL.B;
				case TelsaNex.OSSkin.ToolStripRenderStyle.Mixed:
					return LL.C;
				case TelsaNex.OSSkin.ToolStripRenderStyle.OfficeBlue:
					return LL.D;
				case TelsaNex.OSSkin.ToolStripRenderStyle.OfficeOlive:
					return LL.E;
				case TelsaNex.OSSkin.ToolStripRenderStyle.OfficeSilver:
					return LL.F;
				case TelsaNex.OSSkin.ToolStripRenderStyle.OfficeRoyale:
					return LL.G;
				case TelsaNex.OSSkin.ToolStripRenderStyle.OfficeAuto:
					if (string.Compare(skinData.JC.K, "XP", StringComparison.OrdinalIgnoreCase) == 0)
					{
						if (string.Compare(skinData.JC.O, "Blue", StringComparison.OrdinalIgnoreCase) == 0)
						{
							return LL.D;
						}
						if (string.Compare(skinData.JC.O, "Olive", StringComparison.OrdinalIgnoreCase) == 0)
						{
							return LL.E;
						}
						if (string.Compare(skinData.JC.O, "Silver", StringComparison.OrdinalIgnoreCase) == 0)
						{
							return LL.F;
						}
						if (string.Compare(skinData.JC.O, "Royale", StringComparison.OrdinalIgnoreCase) == 0)
						{
							return LL.G;
						}
						return LL.A;
					}
					else
					{
						return LL.A;
					}
				default:
					return LL.B;
			}
		}

		/// <summary>
		/// Calls MB.N(PF.b_) unless the skin name matches one of four XN.A strings through KO.A; a
		/// null IB also leads to the call.
		/// </summary>
		private void ApplySystemSetting()
		{
			string skinName = "";
			if (skinData != null)
			{
				skinName = skinData.IB;
			}
			if (skinName == null || !KO.A(skinName, XN.A(70)) && !KO.A(skinName, XN.A(73)) && !KO.A(skinName, XN.A(76)) && !KO.A(skinName, XN.A(79)))
			{
				global::A.MB.N(PF.b_);
			}
		}

		/// <summary>
		/// Null until TC has built a renderer.
		/// </summary>
		internal GJ SD
		{
			get
			{
				return renderer;
			}
		}

		internal string TD
		{
			get
			{
				return includeTag;
			}
			set
			{
				// TD and UD trim their input, so " a " matches a Tag of "a"; null is stored as is.
				includeTag = ((value != null) ? value.Trim() : value);
			}
		}

		internal string UD
		{
			get
			{
				return excludeTag;
			}
			set
			{
				excludeTag = ((value != null) ? value.Trim() : value);
			}
		}

		/// <summary>
		/// These setters only store values: targetControls is read by ShouldSkin at once, renderer
		/// and shadow options take effect at the next UC or TC, and hook options at the next
		/// SetHooks.
		/// </summary>
		internal TelsaNex.OSSkin.TargetControls VD
		{
			set
			{
				targetControls = value;
			}
		}

		internal bool WD
		{
			set
			{
				rendererOptionRB = value;
			}
		}

		internal bool XD
		{
			set
			{
				skinSystemColors = value;
			}
		}

		internal bool YD
		{
			set
			{
				hookOptionL = value;
			}
		}

		internal bool ZD
		{
			set
			{
				hookOptionBB = value;
			}
		}

		internal TelsaNex.OSSkin.ToolStripRenderStyle AE
		{
			set
			{
				toolStripStyle = value;
			}
		}

		internal bool BE
		{
			set
			{
				rendererOptionHD = value;
			}
		}

		internal bool CE
		{
			set
			{
				rendererOptionKP = value;
			}
		}

		internal bool DE
		{
			set
			{
				rendererOptionJP = value;
			}
		}

		internal bool EE
		{
			set
			{
				skinDialogs = value;
			}
		}

		internal bool FE
		{
			set
			{
				skinNativeWindows = value;
			}
		}

		public bool GE
		{
			set
			{
				rendererOptionPB = value;
			}
		}

		public bool HE
		{
			set
			{
				rendererOptionOB = value;
			}
		}

		public bool IE
		{
			set
			{
				rendererOptionSC = value;
			}
		}

		internal bool JE
		{
			set
			{
				showShadows = value;
			}
		}

		internal bool KE
		{
			set
			{
				rendererOptionNB = value;
			}
		}

		internal bool LE
		{
			set
			{
				rendererOptionVD = value;
			}
		}

		internal bool ME
		{
			set
			{
				rendererOptionWD = value;
			}
		}

		internal TelsaNex.OSSkin.ShadowStyle NE
		{
			set
			{
				shadowStyle = value;
			}
		}

		/// <summary>
		/// Selects UC's refresh steps; A means no change and H covers every bit from B to G.
		/// </summary>
		[Flags]
		internal enum DK
		{
			A = 0x0000,
			B = 0x0001,
			C = 0x0002,
			D = 0x0004,
			E = 0x0008,
			F = 0x0010,
			G = 0x0020,
			H = 0x00FF,
		}

	}
}
