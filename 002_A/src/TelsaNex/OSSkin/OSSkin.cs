using System;
using System.Diagnostics;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Reflection;

using TelsaNex.OSSkin.Licensing;

namespace TelsaNex.OSSkin {
  /// <summary>
  /// The OSSkin component lets you easily apply an Aero, Vista or XP themed skin to applications that run under Windows XP SP2 or later.
  /// </summary>
  [ToolboxBitmap(typeof(OSSkin), "TelsaNex.OSSkin.Resources.OSSkin.bmp")]
  [System.ComponentModel.DesignerAttribute("TelsaNex.OSSkin.Design.OSSkinDesigner, TelsaNex.OSSkin.Design, Version=1.0.0.0, Culture=neutral, PublicKeyToken=5f55849c2fa87cbf")]
  public sealed class OSSkin : Component, ISupportInitialize {
    /// <summary>
    /// Created lazily by Refresh and dropped again by Shutdown and Dispose. Every property setter
    /// must push its value here when it is non-null, because Refresh copies all settings only at
    /// the moment of creation.
    /// </summary>
    private A.EK _context;
    private bool _customBkrdPaint;
    private bool _skinWin32Dialogs;
    private bool _skinWin32Controls;
    private bool _skinToggleButtons;
    private bool _skinFlatStyles;
    private bool _initializing;
    private bool _useSystemFonts;
    private bool _hookSysDrawing;
    private bool _hookSysColors;
    private bool _hookSysMetrics;
    private bool _shadowVisible;
    private bool _textShadowVisible;
    private bool _showMDIMenu;
    private bool _showFocusCues;
    private bool _enableAeroOptz;
    private bool _enableAeroTrans;
    private bool _disposed;
    private int _updateCount;
    private string _includeTag;
    private string _excludeTag;
    private SkinMode _skinMode;
    private SkinStyle _skinStyle;
    private ShadowStyle _shadowStyle;
    private ToolStripRenderStyle _toolStripStyle;
    private TargetControls _targetControls;
    /// <summary>
    /// Change flags gathered by the property setters and handed to UC on the next Refresh. They are
    /// reset after every Refresh pass that gets past its guards, even one that created no context.
    /// </summary>
    private A.EK.DK _refreshState;
    /// <summary>
    /// One value per thread. Once a context has been created on a thread, no other instance on that
    /// same thread will create another one until Shutdown clears this flag.
    /// </summary>
    [ ThreadStatic ]
    private static bool _threadSkinned;

    [DebuggerBrowsable(DebuggerBrowsableState.Never)]
    private OSSkinLicense _license;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components;

    /// <summary>
    /// Initializes a new instance of OSSkin.
    /// </summary>
    [DebuggerHidden]
    public OSSkin() {
      // Both constructors must set the same defaults, and these must match the DefaultValue
      // attributes on the properties, or designer serialization will write or omit the wrong
      // values.
      InitializeComponent();
      _targetControls = TargetControls.FormsAndControls;
      _toolStripStyle = ToolStripRenderStyle.Mixed;
      _skinMode = SkinMode.Automatic;
      _customBkrdPaint = false;
      _skinWin32Dialogs = true;
      _skinWin32Controls = true;
      _skinToggleButtons = true;
      _skinFlatStyles = true;
      _shadowStyle = ShadowStyle.Bold;
      _skinStyle = SkinStyle.AeroBlue;
      _textShadowVisible = true;
      _shadowVisible = true;
      _hookSysColors = true;
      _hookSysDrawing = true;
      _hookSysMetrics = true;
      _useSystemFonts = false;
      _showMDIMenu = true;
      _showFocusCues = true;
      _enableAeroOptz = true;
      _enableAeroTrans = true;
    }

    /// <summary>
    /// Initializes a new instance of OSSkin, specifying a Container.
    /// </summary>
    [DebuggerHidden]
    public OSSkin(System.ComponentModel.IContainer container) {
      ///
      /// Required for Windows.Forms Class Composition Designer support
      ///
      container.Add(this);
      // Same defaults as the parameterless constructor; keep the two lists in step.
      InitializeComponent();
      _targetControls = TargetControls.FormsAndControls;
      _toolStripStyle = ToolStripRenderStyle.Mixed;
      _customBkrdPaint = false;
      _skinMode = SkinMode.Automatic;
      _skinWin32Dialogs = true;
      _skinWin32Controls = true;
      _skinToggleButtons = true;
      _skinFlatStyles = true;
      _shadowStyle = ShadowStyle.Bold;
      _skinStyle = SkinStyle.AeroBlue;
      _textShadowVisible = true;
      _shadowVisible = true;
      _hookSysColors = true;
      _hookSysDrawing = true;
      _hookSysMetrics = true;
      _useSystemFonts = false;
      _showMDIMenu = true;
      _showFocusCues = true;
      _enableAeroOptz = true;
      _enableAeroTrans = true;
    }

    /// <summary>
    /// Attempts to cleanup before destruction.
    /// </summary>
    protected override void Dispose(bool disposing) {
      // Setting _disposed makes every later Refresh a no-op. This does not call Shutdown, so
      // engine state set up by an earlier Refresh is left as it is.
      if(disposing) {
        _context = null;
        _license = null;
        _disposed = true;
        if(components != null) {
          components.Dispose();
        }
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }

    /// <summary>
    /// Called before Child Initializations have occured.
    /// </summary>
    public void BeginInit() {
      _initializing = true;
    }

    /// <summary>
    /// Called after Child Initializations had occurred.
    /// </summary>
    public void EndInit() {
      // The designer brackets property assignment with BeginInit/EndInit. Refresh is deferred
      // until here so that the context is built once with the full set of values.
      if(_initializing) {
        _initializing = false;
      }
      if(! DesignMode) {
        Refresh();
      }
    }

    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    internal bool ShouldSerializeLicense() {
      // Outside the designer the licence is never serialized. Inside it, the decision follows a
      // GenerateLicense property that some other component may add through TypeDescriptor, and is
      // false if no such property exists.
      if(DesignMode) {
        PropertyDescriptor pd = TypeDescriptor.GetProperties(this)["GenerateLicense"];
        if(pd != null) {
          return (bool)pd.GetValue(this);
        }
      }
      return false;
    }

    /// <summary>
    /// Shuts down the skin engine and resets all settings back to the initialization state.
    /// </summary>
    [Description("Shuts down the skin engine and disposes all resources.")]
    public void Shutdown() {
      // Resets only the per-thread flag of the calling thread, so call this on the thread that ran
      // Refresh.
      A.BG.F();
      _threadSkinned = false;
      _context = null;
    }

    /// <summary>
    /// Applies the skin to all forms and controls in the running application.
    /// </summary>
    [Description("Applies the skin to the entire application.")]
    public static void ApplySkin() {
      // The static Apply/Remove/Paint/Enable methods do nothing until an instance has successfully
      // run Refresh and the engine exists.
      if(A.BG.J != null) {
        A.BG.J.ZC();
      }
    }

    /// <summary>
    /// Applies the skin to a specific Form and all of its child controls.
    /// </summary>
    /// <param name="form">The form that has the skin applied to it.</param>
    [Description("Applies the skin to the specified form and all child controls.")]
    public static void ApplySkin(Form form) {
      if(A.BG.J != null) {
        A.BG.J.AD(form, true);
      }
    }

    /// <summary>
    /// Applies the skin onto a specified control and optionally to child controls.
    /// </summary>
    /// <param name="control">The control to skin.</param>
    /// <param name="childControls">Whether to apply the skin to child controls.</param>
    [Description("Applies the skin to the specified control and optional child controls.")]
    public static void ApplySkin(Control control, bool childControls) {
      if(A.BG.J != null) {
        A.BG.J.AD(control, childControls);
      }
    }

    /// <summary>
    /// Removes the skin from all forms and controls in the running application.
    /// </summary>
    [Description("Removes the skin from the entire application")]
    public static void RemoveSkin() {
      if(A.BG.J != null) {
        A.BG.J.YC();
      }
    }

    /// <summary>
    /// Removes the skin from a specific form and all of its child controls.
    /// </summary>
    /// <param name="form">The form that has the skin removed.</param>
    [Description("Removes the skin from the specified form and all child controls.")]
    public static void RemoveSkin(Form form) {
      if(A.BG.J != null) {
        A.BG.J.BD(form, true);
      }
    }

    /// <summary>
    /// Removes the skin from a specific control and optionally from child controls.
    /// </summary>
    /// <param name="control">The control to unskin.</param>
    /// <param name="childControls">Specifies whether to unskin child controls also.</param>
    [Description("Removes the skin from the specified control and optional child controls.")]
    public static void RemoveSkin(Control control, bool childControls) {
      if(A.BG.J != null) {
        A.BG.J.BD(control, childControls);
      }
    }

    /// <summary>
    /// Paint the background of a skinned control that is a child of the specified desination control.
    /// </summary>
    /// <param name="control">The control to paint the background for.</param>
    /// <param name="parent">The destination to paint the control background on.</param>
    /// <remarks>This method should only be used to paint controls onto custom controls. You should never call this within a form. Instead, use the
    /// OSSkin.EnableCustomBackgroundPaint method to enable custom background painting.</remarks>
    [Description("Enables or disables native visual style hooks."), EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
    public static void PaintBackground(Control control, Control parent) {
      if(A.BG.J != null) { A.BG.J.XC(control, parent); }
    }

    /// <summary>
    /// Enables custom background painting for a control and its children.
    /// </summary>
    /// <param name="control">The control to enable custom background painting on.</param>
    /// <param name="enabled">Whether to enable custom background painting for the form.</param>
    [Description("Enables custom background painting for the specified control.")]
    public static void EnableCustomBackgroundPaint(Control control, bool enabled) {
      if(A.BG.J != null) {
        A.BG.J.VC(control, enabled);
      }
    }

    /// <summary>
    /// Enables custom painting for the specified control and all child controls.
    /// </summary>
    /// <param name="control">the control to enable custom painting for.</param>
    /// <param name="enabled">Whether to enable custom painting for the control.</param>
    [Description("Enables custom painting for the specified control.")]
    public static void EnableCustomPaint(Control control, bool enabled) {
      if(A.BG.J != null) {
        A.BG.J.WC(control, enabled);
      }
    }

    /// <summary>
    /// Excludes the specified control type from applying any skinning.
    /// </summary>
    /// <param name="controlType">The type that is excluded.</param>
    [Description("Excludes the specified control type from all skinning actions.")]
    public static void ExcludeControlType(Type controlType) {
      // A null controlType throws here when FullName is read.
      A.EC.BB(controlType.FullName);
    }

    /// <summary>
    /// Excludes the specified type name from applying any skinning.
    /// </summary>
    /// <param name="typeName">The full name of the type that is excluded.</param>
    [Description("Excludes the specified type name from all skinning actions.")]
    public static void ExcludeControlTypeName(string typeName) {
      A.EC.BB(typeName);
    }

    /// <summary>
    /// Registers a custom textbox type, to allow proper paint triggering, allowing you to customize the appearance of the textbox.
    /// </summary>
    [Description("Excludes the specified type name from all skinning actions.")]
    public static void RegisterCustomTextBoxType(Type type) {
      // Despite the shared Description text, this registers a type rather than excluding it.
      A.EC.CB(type, A.DC.TB);
    }

    /// <summary>
    /// Registers a custom scrollable control allowing proper paint triggering..
    /// </summary>
    [Description("Excludes the specified type name from all skinning actions.")]
    public static void RegisterCustomScrollableControl(Type type) {
      A.EC.CB(type, A.DC.VB);
    }

    /// <summary>
    /// Indicates that a change is about to occur on a property and that the skin should not be refreshed until the EndUpdate method is called.
    /// </summary>
    public void BeginUpdate() {
      // Calls must be paired with EndUpdate. Setters still call Refresh while the count is above
      // zero, but Refresh returns early.
      _updateCount++;
    }

    /// <summary>
    /// Indicates that a change has completed and that the skin can refresh itself.
    /// </summary>
    public void EndUpdate() {
      // Refresh runs only when the count returns to exactly zero. An extra EndUpdate leaves the
      // count negative, which keeps Refresh disabled until enough BeginUpdate calls bring it back
      // to zero.
      _updateCount--;
      if(_updateCount == 0 && !_initializing) {
        Refresh();
      }
    }

    /// <summary>
    /// Force a refresh of the application skin.
    /// </summary>
    [Description("Refreshes the application skin using the current settings.")]
    public void Refresh() {
      // All four guards must hold. Inside the designer, during BeginInit/EndInit, after Dispose,
      // or inside BeginUpdate, nothing happens and _refreshState keeps its accumulated flags.
      if(! DesignMode && !_initializing && ! _disposed && _updateCount == 0) {
        if(_context == null) {
          // A context is created only when the engine is not already active, this thread has not
          // been skinned, a licence object has been assigned, and that licence then validates.
          if(! A.BG.I && ! _threadSkinned && _license != null) {
            if(CheckLicense(false)) {
              _context = A.BG.E(_skinMode);
              if(_context != null) {
                _threadSkinned = true;
                // These overrides write back into the fields, so the Hook* properties report the
                // reduced values afterwards. With TargetControls.Controls, the colour and drawing
                // hooks keep whatever the user set.
                if(_skinMode == SkinMode.None) {
                  _hookSysColors = false;
                  _hookSysDrawing = false;
                  _hookSysMetrics = false;
                } else {
                  switch(_targetControls) {
                    case TargetControls.None:
                    _hookSysColors = false;
                    _hookSysDrawing = false;
                    _hookSysMetrics = false;
                    break;
                    case TargetControls.Forms:
                    _hookSysColors = false;
                    _hookSysDrawing = false;
                    _hookSysMetrics = true;
                    break;
                    case TargetControls.Controls:
                    _hookSysMetrics = false;
                    break;
                    default:
                    _hookSysMetrics = true;
                    break;
                  }
                }
                // The whole configuration is copied into the new context before TC applies the
                // style; the style is applied last so that it sees these values.
                _context.TD = _includeTag;
                _context.UD = _excludeTag;
                _context.VD = _targetControls;
                _context.JE = _shadowVisible;
                _context.NE = _shadowStyle;
                _context.DE = _useSystemFonts;
                _context.AE = _toolStripStyle;
                _context.XD = _hookSysColors;
                _context.YD = _hookSysDrawing;
                _context.ZD = _hookSysMetrics;
                _context.EE = _skinWin32Dialogs;
                _context.FE = _skinWin32Controls;
                _context.GE = _skinToggleButtons;
                _context.HE = _skinFlatStyles;
                _context.WD = _customBkrdPaint;
                _context.KE = _textShadowVisible;
                _context.BE = _showMDIMenu;
                _context.CE = _showFocusCues;
                _context.LE = _enableAeroOptz;
                _context.ME = _enableAeroTrans;
                _context.TC(_skinStyle);
              }
            }
          }
        }
        if(_context != null) {
          // Pending change flags are applied to an existing context. On the first creation the
          // value passed is whatever the setters accumulated before it.
          _context.UC(_refreshState);
        }
        _refreshState = A.EK.DK.A;
      }
    }

    /// <summary>
    /// Gets or sets the license for this instance of the OSSkin component.
    /// </summary>
    /// <remarks>The license can only be set once.</remarks>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), EditorBrowsable(EditorBrowsableState.Never), DebuggerBrowsable(DebuggerBrowsableState.Never)]
    public OSSkinLicense License {
      get { return this._license; }
      set {
        // Licenses can only be set once.
        if(this._license == null) {
          this._license = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the skin style used for rendering.
    /// </summary>
    [Description("Specifies what OS skin style to use."), Category("Appearance"), DefaultValue(SkinStyle.AeroBlue)]
    public SkinStyle Style {
      get {
        return _skinStyle;
      }
      set {
        _skinStyle = value;
        // The field is updated before Refresh, so a context created by this very Refresh call gets
        // the new style, and an existing context gets it through TC right away.
        _refreshState |= A.EK.DK.C | A.EK.DK.E;
        if(_context != null) {
          _context.TC(value);
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets how to skin the application.
    /// </summary>
    [Description("Specifies how the application is skinned."), Category("Behavior"), DefaultValue(SkinMode.Automatic)]
    public SkinMode SkinMode {
      get {
        return _skinMode;
      }
      set {
        _skinMode = value;
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets what actual .Net Framework controls to apply the skin to..
    /// </summary>
    [Description("Specifies which application controls will have the skin applied."), Category("Behavior"), DefaultValue(TargetControls.FormsAndControls)]
    public TargetControls TargetControls {
      get {
        return _targetControls;
      }
      set {
        _targetControls = value;
        // Only in Automatic mode does this setter adjust the context hooks directly. Unlike
        // Refresh, it does not write back into the _hookSys* fields; the default case restores
        // colours and drawing from them.
        if(_context != null && _skinMode == SkinMode.Automatic) {
          switch(_targetControls) {
            case TargetControls.None:
            _context.XD = false;
            _context.YD = false;
            _context.ZD = false;
            break;
            case TargetControls.Controls:
            _context.ZD = false;
            break;
            case TargetControls.Forms:
            _context.XD = false;
            _context.YD = false;
            _context.ZD = true;
            break;
            default:
            _context.XD = _hookSysColors;
            _context.YD = _hookSysDrawing;
            _context.ZD = true;
            break;
          }
        }
        _refreshState |= A.EK.DK.B | A.EK.DK.E | A.EK.DK.G;
        if(_context != null) {
          _context.VD = value;
        }
        Refresh();
      }
    }

    [DebuggerHidden]
    private bool CheckLicense(bool designMode) {
      // Passes the key of the licence already held, or null when none is set. If validation
      // returns a License that is not an OSSkinLicense, _license becomes null and the check fails.
      License lic = A.PF.A(typeof(OSSkin), this, true, (this._license != null ? _license.SavedKey : null));
      if(lic != null) {
        this._license = (object)lic as OSSkinLicense;

        if(this._license != null) {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Gets or sets the tag to check for when including controls in the skin.
    /// </summary>
    [Description("Specifies which tagged controls will have the skin applied."), Category("Behavior"), DefaultValue(null)]
    public string IncludeTag {
      [DebuggerStepThrough]
      get { return _includeTag; }
      [DebuggerStepThrough]
      set {
        // No Refresh here; the new tag reaches an existing context straight away and takes effect
        // on the next Refresh or ApplySkin.
        _includeTag = value;
        if(_context != null) {
          _context.TD = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets the tag to check for when excluding controls from the skin.
    /// </summary>
    [Description("Specifies which tagged controls will not have the skin applied."), Category("Behavior"), DefaultValue(null)]
    public string ExcludeTag {
      get { return _excludeTag; }
      set {
        _excludeTag = value;
        if(_context != null) {
          _context.UD = value;
        }
      }
    }

    /// <summary>
    /// Gets or sets whether the MDI menu should be displayed on a MDI form.
    /// </summary>
    [Description("Determines whether to display the MDI menu in an MDI application."), Category("Behavior"), DefaultValue(true)]
    public bool ShowMdiMenu {
      get { return _showMDIMenu; }
      set
      {
        _showMDIMenu = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.BE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether focus cues should be displayed on applicable controls.
    /// </summary>
    [Description("Determines whether to display focus cues on applicable controls."), Category("Behavior"), DefaultValue(true)]
    public bool ShowFocusCues {
      get { return _showFocusCues; }
      set
      {
        _showFocusCues = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.CE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether the skin should be applied to common dialog componnets such as OpenFileDialog and selection prompts.
    /// </summary>
    [Description("Specifies whether to skin the common dialog components, such as OpenFileDialog, SaveFileDialog etc."), Category("Appearance"), DefaultValue(true)]
    public bool SkinCommonDialogs {
      // Dialog skinning depends on system-control skinning. While SkinSystemControls is false,
      // this reads false and assignments are ignored entirely.
      get { return _skinWin32Controls ? _skinWin32Dialogs : false; }
      set {
        if(_skinWin32Controls) {
          _skinWin32Dialogs = value;
          if(_context != null) {
            _context.EE = value;
          }
          Refresh();
        }
      }
    }

    /// <summary>
    /// Gets or sets whether app should use the skin's custom background painting mechanism.
    /// </summary>
    [Description("Specifies whether custom background painting is enabled."), Category("Behavior"), DefaultValue(false)]
    public bool CustomBackgroundPaint {
      get { return _customBkrdPaint; }
      set
      {
        _customBkrdPaint = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.WD = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether the skin should be applied to native win32 controls and dialogs.
    /// </summary>
    [Description("Specifies whether to skin all native system controls and dialogs"), Category("Appearance"), DefaultValue(true)]
    public bool SkinSystemControls {
      get { return _skinWin32Controls; }
      set {
        // Turning this off does not clear _skinWin32Dialogs; SkinCommonDialogs simply reports
        // false until it is turned on again.
        _skinWin32Controls = value;
        if(_context != null) {
          _context.FE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether CheckBox and RadioButton button-style controls will be skinned.
    /// </summary>
    [Description("Specifies whether to skin button style CheckBox and RadioButton controls."), Category("Appearance"), DefaultValue(true)]
    public bool SkinToggleButtons {
      get { return _skinToggleButtons; }
      set
      {
        _skinToggleButtons = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.GE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether the skinned should skin flat controls.
    /// </summary>
    [Description("Specifies whether to skin flat styles on controls that support the FlatStyle property"), Category("Appearance"), DefaultValue(true)]
    public bool SkinFlatStyles {
      get { return _skinFlatStyles; }
      set
      {
        _skinFlatStyles = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.HE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets what render style to use for rendering ToolStrip controls.
    /// </summary>
    [Description("Specifies what style to render ToolStrip controls"), Category("Appearance"), DefaultValue(ToolStripRenderStyle.Mixed)]
    public ToolStripRenderStyle ToolStripStyle {
      get { return _toolStripStyle; }
      set {
        _toolStripStyle = value;
        _refreshState |= A.EK.DK.F | A.EK.DK.G;
        if(_context != null) {
          _context.AE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets the style of shadow, i.e. single line or bold.
    /// </summary>
    [Description("Specifies the style of shadow"), Category("Appearance"), DefaultValue(ShadowStyle.Bold)]
    public ShadowStyle ShadowStyle {
      get { return this._shadowStyle; }
      set
      {
        this._shadowStyle = value;
        this._refreshState |= A.EK.DK.D;
        if(this._context != null) {
          this._context.NE = value;
        }
        this.Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether shadow effects on Forms should be visible or not.
    /// </summary>
    [Description("Specifies whether to apply a shadow effect to all forms"), Category("Appearance"), DefaultValue(true)]
    public bool ShadowVisible {
      get { return this._shadowVisible; }
      set {
        this._shadowVisible = value;
        this._refreshState |= A.EK.DK.D;
        if(this._context != null) {
          this._context.JE = value;
        }
        this.Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether text shadows on controls and buttons are visible or not.
    /// </summary>
    [Description("Specifies whether to display any text shadow on controls and captions."), Category("Appearance"), DefaultValue(true)]
    public bool TextShadowVisible {
      get { return _textShadowVisible; }
      set
      {
        _textShadowVisible = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.KE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether drawing optimizations are enabled..
    /// </summary>
    [Description("Specifies whether to enable drawing optimziations on Aero Platforms."), Category("Behavior"), DefaultValue(true)]
    public bool EnableAeroOptimizations {
      get { return _enableAeroOptz; }
      set
      {
        _enableAeroOptz = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.LE = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether transition effects on Aero platforms are enabled.
    /// </summary>
    [Description("Specifies whether to enable Aero transition animations during open, close, minimize and restore Form actions."), Category("Behavior"), DefaultValue(true)]
    public bool EnableAeroTransitions {
      get { return _enableAeroTrans; }
      set
      {
        _enableAeroTrans = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.ME = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether the skinning engine should skin system draw elements such as MessageBox..
    /// </summary>
    [Description("Specifies whether to skin parts that are directly drawn by the OS platform."), Category("Behavior"), DefaultValue(true)]
    public bool HookSystemDrawing {
      get { return _hookSysDrawing; }
      set
      {
        _hookSysDrawing = value;
        _refreshState |= A.EK.DK.E | A.EK.DK.G;
        if(_context != null) {
          _context.YD = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether the skinning engine should override native system colors and replace them with the skin palette..
    /// </summary>
    [Description("Specifies whether to override system colors and replace them with the skin palette."), Category("Behavior"), DefaultValue(true)]
    public bool HookSystemColors {
      get { return _hookSysColors; }
      set
      {
        _hookSysColors = value;
        _refreshState |= A.EK.DK.E | A.EK.DK.G;
        if(_context != null) {
          _context.XD = value;
        }
        Refresh();
      }
    }

    /// <summary>
    /// Gets or sets whether to use the native system fonts and not the skin's preferred fonts.
    /// </summary>
    [Description("Specifies whether to use system fonts in place of the skin fonts."), Category("Appearance"), DefaultValue(false)]
    public bool UseSystemFonts {
      get { return _useSystemFonts; }
      set
      {
        _useSystemFonts = value;
        _refreshState |= A.EK.DK.G;
        if(_context != null) {
          _context.DE = value;
        }
        Refresh();
      }
    }
  }
}
