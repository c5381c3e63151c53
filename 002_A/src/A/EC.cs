/*
 * Maps Windows Forms control and form types to adapter kinds and builds a matching wrapper object
 * for a given instance. The static constructor builds two tables once: one keyed by exact Type for
 * built-in controls, and one keyed case-insensitively by full type name for other libraries. A
 * third table, created later, lists names to exclude. Z asks AB for a kind and then switches on it
 * to construct the wrapper. AB tries the exact type, then the name table, then the base-type
 * chain. BB and CB change the tables at run time under a shared lock, and DB's name-prefix checks
 * both veto types and set a flag that Z reads for scroll bars.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using TelsaNex.OSSkin;

namespace A
{
    internal sealed class EC
    {
        /// <summary>
        /// Runs before any member is used, so both lookup tables and the lock exist before Z, AB or
        /// the register methods run. The exclusion table stays null until BB first adds a name.
        /// </summary>
        static EC()
        {
            _objLock = new object();
            _hWinformsControls = CreateWinformsControls();
            _hThirdPartyControls = CreateThirdPartyControls();
        }
        public EC()
        {
        }
        /// <summary>
        /// Returns a new NC for the form unless DB vetoes its full type name, in which case it
        /// returns null. DB may rewrite the scroll-bar flag, so calling Y can change what a later Z
        /// call returns for scroll bars.
        /// </summary>
        public static NC Y(System.Windows.Forms.Form form, QN skin)
        {
            string fullName = form.GetType().FullName;
            if (!DB(fullName))
            {
                return new NC(form, skin);
            }
            return null;
        }
        /// <summary>
        /// Returns null when AB finds no kind. Kinds with no case here, such as the ones the table
        /// gives Form and PictureBox, also leave result null, so a non-null AB result does not
        /// promise a wrapper. Each cast matches the base type used in the tables, so a subclass
        /// found through AB's base-type walk still casts.
        /// </summary>
        public static OB Z(System.Windows.Forms.Control control)
        {
            Type type = control.GetType();
            OB result = null;
            object obj = AB(type);
            if (obj == null)
            {
                return null;
            }
            switch ((DC)obj)
            {
                case DC.D:
                    result = new x((System.Windows.Forms.Label)control);
                    break;
                case DC.E:
                    result = new WJ((System.Windows.Forms.LinkLabel)control);
                    break;
                case DC.F:
                    result = new BC((System.Windows.Forms.Button)control);
                    break;
                case DC.G:
                    result = new CF((System.Windows.Forms.CheckBox)control);
                    break;
                case DC.H:
                    result = new VC((System.Windows.Forms.RadioButton)control);
                    break;
                case DC.I:
                    result = new BF((System.Windows.Forms.GroupBox)control);
                    break;
                case DC.J:
                    result = new QF((System.Windows.Forms.TextBoxBase)control);
                    break;
                case DC.K:
                    result = new QF((System.Windows.Forms.TextBoxBase)control);
                    break;
                case DC.L:
                    result = new UC((System.Windows.Forms.RichTextBox)control);
                    break;
                case DC.M:
                    result = new AL((System.Windows.Forms.ComboBox)control);
                    break;
                case DC.O:
                    result = new JJ((System.Windows.Forms.ListBox)control);
                    break;
                case DC.P:
                    result = new JJ((System.Windows.Forms.ListBox)control);
                    break;
                case DC.R:
                    result = new SM((System.Windows.Forms.Panel)control);
                    break;
                case DC.S:
                    result = new BE((System.Windows.Forms.UpDownBase)control);
                    break;
                case DC.V:
                    result = new RF((System.Windows.Forms.TabControl)control);
                    break;
                case DC.U:
                    result = new SC(control);
                    break;
                case DC.X:
                    result = new UB((System.Windows.Forms.UserControl)control);
                    break;
                case DC.W:
                    result = new VJ((System.Windows.Forms.TabPage)control);
                    break;
                case DC.Y:
                    result = new WC((System.Windows.Forms.ProgressBar)control);
                    break;
                case DC.Z:
                    result = new HF((System.Windows.Forms.TrackBar)control);
                    break;
                case DC.AB:
                    result = new WK((System.Windows.Forms.ToolBar)control);
                    break;
                case DC.CB:
                    result = new UJ((System.Windows.Forms.ToolStrip)control);
                    break;
                case DC.BB:
                    result = new YK((System.Windows.Forms.StatusBar)control);
                    break;
                case DC.DB:
                    result = new GK((System.Windows.Forms.ListView)control);
                    break;
                case DC.EB:
                    result = new ZM((System.Windows.Forms.TreeView)control);
                    break;
                case DC.FB:
                    result = new LF((System.Windows.Forms.DateTimePicker)control);
                    break;
                case DC.GB:
                    {
                        // The flag holds whatever the latest DB call on a name with those first
                        // two characters left; while it is true, scroll bars get no wrapper.
                        if (EC._whidbeyThirdParties)
                        {
                            return null;
                        }
                        result = new BM((System.Windows.Forms.HScrollBar)control);
                        break;
                    }
                case DC.HB:
                    {
                        if (EC._whidbeyThirdParties)
                        {
                            return null;
                        }
                        result = new GF((System.Windows.Forms.VScrollBar)control);
                        break;
                    }
                case DC.IB:
                    result = new SF((System.Windows.Forms.Splitter)control);
                    break;
                case DC.NB:
                    result = new UJ((System.Windows.Forms.BindingNavigator)control);
                    break;
                case DC.KB:
                    result = new ZK((System.Windows.Forms.DataGrid)control);
                    break;
                case DC.LB:
                    result = new QD((System.Windows.Forms.DataGridView)control);
                    break;
                case DC.MB:
                    result = new ZB((System.Windows.Forms.PropertyGrid)control);
                    break;
                case DC.OB:
                    result = new WE((System.Windows.Forms.PrintPreviewControl)control);
                    break;
                case DC.JB:
                    result = new VF((System.Windows.Forms.MdiClient)control);
                    break;
                case DC.QB:
                    result = new VE(control);
                    break;
                case DC.PB:
                    result = new VE(control);
                    break;
                case DC.SB:
                    result = new HK(control);
                    break;
                case DC.RB:
                    result = new HK(control);
                    break;
                case DC.TB:
                    {
                        // Names in the name table map to this kind, but the wrapper is made only
                        // when the instance derives from TextBox; otherwise the switch exits with
                        // result still null.
                        if (control is System.Windows.Forms.TextBox)
                        {
                            result = new NJ((System.Windows.Forms.TextBox)control);
                        }
                        break;
                    }
                case DC.UB:
                    result = new TM(control);
                    break;
                case DC.VB:
                    result = new MJ(control);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Resolves a kind in a fixed order: exact Type in the built-in table, then full name in
        /// the name table, then base types up to Control. A name in the exclusion table yields null
        /// in the first two cases. In the walk case DB's veto applies instead.
        /// </summary>
        public static object AB(System.Type controlType)
        {
            object obj = EC._hWinformsControls[controlType];
            if (obj == null)
            {
                // Reached only when the exact type is not a built-in key. The lookup ignores case
                // because the table was built with an ordinal case-insensitive comparer.
                obj = EC._hThirdPartyControls[controlType.FullName];
                if (obj != null && EC._hAdaptersConfigurations != null && EC._hAdaptersConfigurations.ContainsKey(controlType.FullName))
                {
                    return null;
                }
                if (obj == null)
                {
                    // Example: a class derived from Button that is in neither table misses on its
                    // own type and hits at Button, so Z builds the same wrapper as for a plain
                    // Button. The walk ends on reaching Control. A type outside that hierarchy
                    // would reach a null base type, and Hashtable throws ArgumentNullException for
                    // a null key.
                    Type type = controlType;
                    while (type != typeof(System.Windows.Forms.Control))
                    {
                        obj = EC._hWinformsControls[type];
                        if (obj != null)
                        {
                            break;
                        }
                        type = type.BaseType;
                    }
                    // DB runs only on this path, so a type listed in either table is never vetoed
                    // by prefix and leaves the scroll-bar flag untouched. A veto here also
                    // discards a base-type match found by the walk.
                    if (EC.DB(controlType.FullName))
                    {
                        return null;
                    }
                }
            }
            else if (EC._hAdaptersConfigurations != null && EC._hAdaptersConfigurations.ContainsKey(controlType.FullName))
            {
                // An exact built-in type is still dropped once BB has listed its full name.
                return null;
            }
            return obj;
        }
        /// <summary>
        /// Adds a full type name to the exclusion table, creating it with a case-insensitive
        /// comparer on first use. Only the key's presence is ever checked, never the stored value.
        /// Once a name is added, AB returns null for it on every path, and DB reports true for it
        /// unless one of its prefix branches answers first. Taking the lock keeps writers to one at
        /// a time, which is the condition under which Hashtable allows unlocked readers such as AB
        /// and DB.
        /// </summary>
        public static void BB(string typeName)
        {
            lock (EC._objLock)
            {
                if (EC._hAdaptersConfigurations == null)
                {
                    EC._hAdaptersConfigurations = new System.Collections.Hashtable(StringComparer.OrdinalIgnoreCase);
                }
                EC._hAdaptersConfigurations[typeName] = DC.A;
            }
        }
        /// <summary>
        /// Registers or overwrites the kind for a full type name in the name table. It has no
        /// effect for a type that is itself a built-in key, because AB's exact-type lookup wins. A
        /// name also in the exclusion table still resolves to null.
        /// </summary>
        public static void CB(Type controlType, DC adapterKind)
        {
            lock (EC._objLock)
            {
                EC._hThirdPartyControls[controlType.FullName] = adapterKind;
            }
        }
        /// <summary>
        /// Returns true when a type name should be skipped. Cheap character checks select at most
        /// one prefix branch, and an entered branch returns its StartsWith result without
        /// consulting the exclusion table. Example: a name whose first two characters match the
        /// first check but lacks the full prefix sets the flag to false and returns false, even if
        /// BB listed it. An empty name skips all three branches.
        /// </summary>
        public static bool DB(string typeName)
        {
            int length = typeName.Length;
            if (length > 1 && typeName[0] == 'C' && typeName[1] == '1')
            {
                // The only place the scroll-bar flag read by Z is written, so each call on such a
                // name resets it.
                EC._whidbeyThirdParties = typeName.StartsWith("C1.Win.", StringComparison.OrdinalIgnoreCase);
                return EC._whidbeyThirdParties;
            }
            if (length > 2 && typeName[0] == 'X' && typeName[1] == 'c' && typeName[2] == 'e')
            {
                return typeName.StartsWith("Xceed.", StringComparison.OrdinalIgnoreCase);
            }
            if (length > 3 && typeName[0] == 'S' && typeName[1] == 'y' && typeName[2] == 'n' && typeName[3] == 'c')
            {
                return typeName.StartsWith("Syncfusion.Windows.Forms", StringComparison.OrdinalIgnoreCase);
            }
            // While BB has never run the table is null, and no name reaching this line is vetoed.
            return EC._hAdaptersConfigurations != null && EC._hAdaptersConfigurations.ContainsKey(typeName);
        }
        /// <summary>
        /// True whenever AB resolves a kind, including kinds for which Z builds nothing, such as
        /// the Form entry.
        /// </summary>
        public static bool EB(Type controlType)
        {
            object obj = EC.AB(controlType);
            return obj != null;
        }
        /// <summary>
        /// Keys are exact Type objects, so a subclass matches only through AB's base-type walk. A
        /// derived type with its own entry, such as LinkLabel under Label, takes that entry first.
        /// Several types share a kind: the panel family, the two list boxes, the two up-down
        /// controls and the ToolStrip family each resolve to one wrapper.
        /// </summary>
        private static System.Collections.Hashtable CreateWinformsControls()
        {
            return new System.Collections.Hashtable
            {
                {
                    typeof(System.Windows.Forms.Label),
                    DC.D
                },
                {
                    typeof(System.Windows.Forms.LinkLabel),
                    DC.E
                },
                {
                    typeof(System.Windows.Forms.Button),
                    DC.F
                },
                {
                    typeof(System.Windows.Forms.RadioButton),
                    DC.H
                },
                {
                    typeof(System.Windows.Forms.CheckBox),
                    DC.G
                },
                {
                    typeof(System.Windows.Forms.GroupBox),
                    DC.I
                },
                {
                    typeof(System.Windows.Forms.ComboBox),
                    DC.M
                },
                {
                    typeof(System.Windows.Forms.TextBox),
                    DC.J
                },
                {
                    typeof(System.Windows.Forms.RichTextBox),
                    DC.L
                },
                {
                    typeof(System.Windows.Forms.ListBox),
                    DC.O
                },
                {
                    typeof(System.Windows.Forms.CheckedListBox),
                    DC.O
                },
                {
                    typeof(System.Windows.Forms.Panel),
                    DC.R
                },
                {
                    typeof(System.Windows.Forms.PictureBox),
                    DC.Q
                },
                {
                    typeof(System.Windows.Forms.VScrollBar),
                    DC.HB
                },
                {
                    typeof(System.Windows.Forms.HScrollBar),
                    DC.GB
                },
                {
                    typeof(System.Windows.Forms.MdiClient),
                    DC.JB
                },
                {
                    typeof(System.Windows.Forms.ListView),
                    DC.DB
                },
                {
                    typeof(System.Windows.Forms.TreeView),
                    DC.EB
                },
                {
                    typeof(System.Windows.Forms.TabControl),
                    DC.V
                },
                {
                    typeof(System.Windows.Forms.TabPage),
                    DC.W
                },
                {
                    typeof(System.Windows.Forms.ToolBar),
                    DC.AB
                },
                {
                    typeof(System.Windows.Forms.StatusBar),
                    DC.BB
                },
                {
                    typeof(System.Windows.Forms.TrackBar),
                    DC.Z
                },
                {
                    typeof(System.Windows.Forms.NumericUpDown),
                    DC.S
                },
                {
                    typeof(System.Windows.Forms.DomainUpDown),
                    DC.S
                },
                {
                    typeof(System.Windows.Forms.ProgressBar),
                    DC.Y
                },
                {
                    typeof(System.Windows.Forms.UserControl),
                    DC.X
                },
                {
                    typeof(System.Windows.Forms.Splitter),
                    DC.IB
                },
                {
                    typeof(System.Windows.Forms.Form),
                    DC.C
                },
                {
                    typeof(System.Windows.Forms.DataGrid),
                    DC.KB
                },
                {
                    typeof(System.Windows.Forms.DataGridView),
                    DC.LB
                },
                {
                    typeof(System.Windows.Forms.BindingNavigator),
                    DC.NB
                },
                {
                    typeof(System.Windows.Forms.PropertyGrid),
                    DC.MB
                },
                {
                    typeof(System.Windows.Forms.MaskedTextBox),
                    DC.J
                },
                {
                    typeof(System.Windows.Forms.FlowLayoutPanel),
                    DC.R
                },
                {
                    typeof(System.Windows.Forms.TableLayoutPanel),
                    DC.R
                },
                {
                    typeof(System.Windows.Forms.SplitterPanel),
                    DC.R
                },
                {
                    typeof(System.Windows.Forms.ToolStrip),
                    DC.CB
                },
                {
                    typeof(System.Windows.Forms.DateTimePicker),
                    DC.FB
                },
                {
                    typeof(System.Windows.Forms.StatusStrip),
                    DC.CB
                },
                {
                    typeof(System.Windows.Forms.MenuStrip),
                    DC.CB
                },
                {
                    typeof(System.Windows.Forms.ContextMenuStrip),
                    DC.CB
                },
                {
                    typeof(System.Windows.Forms.ToolStripDropDownMenu),
                    DC.CB
                },
                {
                    typeof(System.Windows.Forms.PrintPreviewControl),
                    DC.OB
                }
            };
        }
        /// <summary>
        /// Keys are full type names compared case-insensitively, so types from assemblies this code
        /// does not reference are matched by name alone. The nested up-down button type is written
        /// with a plus sign because Type.FullName uses one for nested classes.
        /// </summary>
        private static System.Collections.Hashtable CreateThirdPartyControls()
        {
            System.Collections.Hashtable hashtable = new System.Collections.Hashtable(StringComparer.OrdinalIgnoreCase);
            hashtable["C1.Win.C1Input.C1TextBox"] = DC.TB;
            hashtable["C1.Win.C1Input.C1NumericEdit"] = DC.TB;
            hashtable["C1.Win.C1Input.C1DateEdit"] = DC.TB;
            hashtable["System.Windows.Forms.UpDownBase+UpDownButtons"] = DC.U;
            hashtable["Microsoft.Reporting.WinForms.ReportViewer"] = DC.RB;
            hashtable[EC.CrystalReportViewerType] = DC.SB;
            hashtable["C1.Win.C1Command.C1CommandDock"] = DC.UB;
            hashtable["C1.Win.C1Command.C1DockingTabPage"] = DC.UB;
            hashtable["C1.Win.C1InputPanel.C1InputPanel"] = DC.UB;
            hashtable["C1.Win.C1Command.C1NavBarPanel"] = DC.UB;
            hashtable["C1.Win.C1Command.C1OutPage"] = DC.UB;
            hashtable["C1.Win.C1Command.C1ToolBar"] = DC.UB;
            hashtable[EC.C1FlexGridType] = DC.VB;
            hashtable[EC.C1FlexGridClassicType] = DC.VB;
            return hashtable;
        }
        /// <summary>
        /// Returns the built-in table itself rather than a copy, so a caller that modifies it
        /// changes what AB resolves.
        /// </summary>
        public static System.Collections.Hashtable HB
        {
            get
            {
                return EC._hWinformsControls;
            }
        }
        /// <summary>
        /// Returns the live exclusion table, or null until BB first adds a name.
        /// </summary>
        public static System.Collections.Hashtable IB
        {
            get
            {
                return EC._hAdaptersConfigurations;
            }
        }
        private const string C1Prefix = "C1.Win.";
        private const string XceedPrefix = "Xceed.";
        private const string SyncfusionPrefix = "Syncfusion.Windows.Forms";
        private const string C1FlexGridType = "C1.Win.C1FlexGrid.C1FlexGrid";
        private const string C1FlexGridClassicType = "C1.Win.C1FlexGrid.Classic.C1FlexGridClassic";
        private const string C1TextBoxType = "C1.Win.C1Input.C1TextBox";
        private const string C1DateEditType = "C1.Win.C1Input.C1DateEdit";
        private const string C1NumericEditType = "C1.Win.C1Input.C1NumericEdit";
        private const string C1CommandDockType = "C1.Win.C1Command.C1CommandDock";
        private const string C1DockingTabPageType = "C1.Win.C1Command.C1DockingTabPage";
        private const string C1NavBarPanelType = "C1.Win.C1Command.C1NavBarPanel";
        private const string C1OutPageType = "C1.Win.C1Command.C1OutPage";
        private const string C1ToolBarType = "C1.Win.C1Command.C1ToolBar";
        private const string C1InputPanelType = "C1.Win.C1InputPanel.C1InputPanel";
        private const string SalLineType = "PPJ.Runtime.Windows.SalLine";
        private const string SalFrameType = "PPJ.Runtime.Windows.SalFrame";
        private const string ReportViewerType = "Microsoft.Reporting.WinForms.ReportViewer";
        private const string UpDownButtonsType = "System.Windows.Forms.UpDownBase+UpDownButtons";
        private const string CrystalReportViewerType = "CrystalDecisions.Windows.Forms.CrystalReportViewer";
        private static System.Collections.Hashtable _hWinformsControls;
        /// <summary>
        /// After construction, CB is the only writer in this class.
        /// </summary>
        private static System.Collections.Hashtable _hThirdPartyControls;
        private static System.Collections.Hashtable _hAdaptersConfigurations;
        /// <summary>
        /// Starts false; only DB writes it and only Z reads it.
        /// </summary>
        private static bool _whidbeyThirdParties;
        /// <summary>
        /// Taken by the two writers BB and CB; the readers AB and DB do not take it.
        /// </summary>
        private static object _objLock;
    }
}
