/*
 * Loads, holds and saves an XML skin whose root Skin element carries name, version, revision,
 * color scheme, font size, author, description and rename mode, followed by GLOBALS, SYSMETRICS,
 * Part and Image children. The constructors fill three stores, either by parsing a file or stream
 * through ReadSkin or by cloning another JL: info from the root attributes, parts keyed by
 * upper-cased section or part name, and images keyed by image name. W, U and V later turn stored
 * string attributes into typed objects, and W resolves image references against images. X rewrites
 * image names across the parts, and R writes all three stores back as XML.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;

using TelsaNex.VisualStyles;

namespace A {
    /// <summary>
    /// Implements JL by exposing info, parts and images as L, M and N, which is also what the copy
    /// constructor reads from its source.
    /// </summary>
    internal class KL: JL, IDisposable {
        /// <summary>
        /// Version used when none is given: R() and R(path) write it, and ReadSkin falls back to it
        /// when the Skin element has no Version attribute.
        /// </summary>
        internal const string A = "6.0.0";
        internal const int B = 1;

        /// <summary>
        /// Attribute sets keyed by upper-cased name. GLOBALS and SYSMETRICS sit beside ordinary
        /// parts, and R tells them apart only by name.
        /// </summary>
        private XL parts;
        /// <summary>
        /// Image payloads keyed by each Image element's Name attribute, holding the text of its
        /// Data child.
        /// </summary>
        private ZL images;
        /// <summary>
        /// Root attributes. ReadSkin or the copy constructor sets it, and R stores the save path in
        /// it.
        /// </summary>
        private UK info;
        /// <summary>
        /// Image naming scheme. It is read from and written back as the RenameMode attribute, and X
        /// replaces it.
        /// </summary>
        private IL renameMode;
        private string version;
        private string fileName;
        /// <summary>
        /// Stays 0 when the Revision attribute is absent or the instance was cloned; R writes it
        /// back unchanged.
        /// </summary>
        private int revision;
        /// <summary>
        /// Set once O has released the stores, so a second Dispose does nothing.
        /// </summary>
        private bool disposed;

        private KL() {}

        /// <summary>
        /// Works on clones of the source's stores rather than the source's own objects. Version
        /// stays null and revision stays 0 until R runs. The file name is built from the cloned
        /// name and color scheme, e.g. name Blue and scheme Default give "Blue (Default).vssf".
        /// </summary>
        public KL(JL source) {
            renameMode = IL.A;
            info = (UK)source.L.Clone();
            parts = (XL)source.M.Clone();
            images = (ZL)source.N.Clone();
            fileName = $"{info.K} ({info.O}).vssf";
        }

        /// <summary>
        /// A missing path fails with FileNotFoundException before any reader opens. fileName is set
        /// before ReadSkin because ReadSkin passes it to UK and reads its last-write time.
        /// </summary>
        public KL(string path) {
            if (!File.Exists(path)) {
                throw new FileNotFoundException(path);
            }

            renameMode = IL.A;
            fileName = path;
            parts = new XL();
            images = new ZL();

            using (XmlTextReader reader = new XmlTextReader(path)) {
                ReadSkin(reader);
            }
        }

        /// <summary>
        /// Stream input has no file name, so fileName is empty, and ReadSkin stamps today's date
        /// instead of a last-write time.
        /// </summary>
        public KL(Stream stream) {
            fileName = "";
            renameMode = IL.A;
            parts = new XL();
            images = new ZL();
            using (XmlTextReader reader = new XmlTextReader(stream)) {
                ReadSkin(reader);
            }
        }

        /// <summary>
        /// The finalizer passes false, so O does nothing here; parts and images are released only
        /// through Dispose.
        /// </summary>
        ~KL() {
            O(false);
        }

        /// <summary>
        /// Null for cloned instances until R sets it; otherwise holds the Version attribute or A.
        /// </summary>
        public string K => version;

        public UK L => info;

        public XL M => parts;

        public ZL N => images;

        /// <summary>
        /// GC.SuppressFinalize stops the finalizer from running after explicit disposal.
        /// </summary>
        public void Dispose() {
            O(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The body runs only when called with true and not yet disposed. It calls images.J and
        /// parts.I before dropping the references, then nulls info as well, so later members that
        /// read these fields meet null.
        /// </summary>
        protected void O(bool disposing) {
            if (disposing && !disposed) {
                if (images != null) {
                    images.J();
                }

                if (parts != null) {
                    parts.I();
                }

                images = null;
                parts = null;
                info = null;
                disposed = true;
            }
        }

        /// <summary>
        /// Reads only the root Skin attributes into a new UK and loads no parts or images. Version,
        /// revision and rename mode are not read. Defaults match ReadSkin except for a missing
        /// author, which gets a different fixed string here than the "Unknown" used there.
        /// </summary>
        public static UK P(string path) {
            DateTime lastWrite = System.IO.File.GetLastWriteTime(path);

            using (XmlTextReader reader = new XmlTextReader(path)) {
                try {
                    // DTDs are ignored and whitespace-only nodes are dropped, so MoveToContent
                    // lands on the root element.
                    reader.DtdProcessing = DtdProcessing.Ignore;
                    reader.WhitespaceHandling = WhitespaceHandling.None;
                    reader.MoveToContent();
                    // A document whose root is not Skin is rejected with a general Exception, not
                    // an XmlException.
                    if (!reader.IsStartElement("Skin")) {
                        throw new Exception("Invalid XML skin file");
                    }

                    UK skinInfo = new UK(path);
                    string name = reader.GetAttribute("Name");
                    if (name == null) {
                        name = "UnNamed";
                    }
                    skinInfo.K = name;

                    string colorScheme = reader.GetAttribute("ColorScheme");
                    if (colorScheme == null) {
                        colorScheme = "Default";
                    }
                    skinInfo.O = colorScheme;

                    string fontSize = reader.GetAttribute("FontSize");
                    if (fontSize == null) {
                        fontSize = "NormalSize";
                    }
                    // Enum.Parse is case-sensitive here and throws ArgumentException for text that
                    // is not a FontSize member name, e.g. "normalsize".
                    skinInfo.P = (FontSize)Enum.Parse(typeof(FontSize), fontSize);

                    string author = reader.GetAttribute("Author");
                    if (author == null) {
                        author = "TelsaNex";
                    }
                    skinInfo.M = author;

                    string description = reader.GetAttribute("Description");
                    if (description == null) {
                        description = "";
                    }
                    skinInfo.L = description;

                    skinInfo.N = lastWrite;
                    return skinInfo;
                }
                finally {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Parses the whole document into info, version, revision, renameMode, parts and images.
        /// parts and images must already exist because the element loop adds to them. The finally
        /// closes the reader even when parsing throws.
        /// </summary>
        private void ReadSkin(XmlTextReader reader) {
            try {
                reader.DtdProcessing = DtdProcessing.Ignore;
                reader.WhitespaceHandling = WhitespaceHandling.None;
                reader.MoveToContent();

                if (!reader.IsStartElement("Skin")) {
                    throw new Exception("Invalid XML skin file");
                }

                // For stream input fileName is empty, so UK receives an empty string.
                info = new UK(fileName);

                string name = reader.GetAttribute("Name");
                if (name == null) {
                    name = "UnNamed";
                }
                info.K = name;

                // A missing Version falls back to A, so after a load version is never null.
                version = reader.GetAttribute("Version");
                if (version == null) {
                    version = KL.A;
                }

                // int.Parse throws FormatException on text such as "1.2". An absent attribute
                // leaves revision at 0.
                string revisionText = reader.GetAttribute("Revision");
                if (revisionText != null) {
                    revision = int.Parse(revisionText);
                }

                string colorScheme = reader.GetAttribute("ColorScheme");
                if (colorScheme == null) {
                    colorScheme = "Default";
                }
                info.O = colorScheme;

                string fontSize = reader.GetAttribute("FontSize");
                if (fontSize == null) {
                    fontSize = "NormalSize";
                }
                info.P = (FontSize)Enum.Parse(typeof(FontSize), fontSize);
                string author = reader.GetAttribute("Author");
                if (author == null) {
                    author = "Unknown";
                }
                info.M = author;

                string description = reader.GetAttribute("Description");
                if (description == null) {
                    description = "";
                }
                info.L = description;

                // Stream-loaded skins have no file to stamp, so they get today's date with a
                // midnight time.
                if (fileName != "") {
                    info.N = System.IO.File.GetLastWriteTime(fileName);
                } else {
                    info.N = System.DateTime.Today;
                }

                // A value other than Rename or Renumber leaves renameMode as the constructor set
                // it, which is IL.A for both parsing constructors.
                string renameText = reader.GetAttribute("RenameMode");
                if (renameText == null) {
                    renameMode = IL.A;
                } else if (renameText == "Rename") {
                    renameMode = IL.C;
                } else if (renameText == "Renumber") {
                    renameMode = IL.B;
                }

                // Steps past the Skin start tag onto its first child. The do-while examines that
                // node before its first Read, so the first child is not skipped.
                reader.ReadStartElement();
                do {
                    string partName;
                    string imageName;

                    // Only element nodes are handled; end tags, comments and text fall through to
                    // the next Read. Names are upper-cased, so Part, PART and part reach the same
                    // case.
                    if (reader.NodeType == XmlNodeType.Element) {
                        string elementName;
                        if ((elementName = reader.Name.ToUpperInvariant()) != null) {
                            switch (elementName) {
                            case "GLOBALS":
                                parts.F("GLOBALS", ReadAttributes(reader)); break;
                            case "SYSMETRICS":
                                parts.F("SYSMETRICS", ReadAttributes(reader)); break;
                            case "PART":
                                // The first attribute is taken as the part name whatever the
                                // attribute is called, and it is upper-cased, e.g.
                                // Name="Button.PushButton" is stored under BUTTON.PUSHBUTTON.
                                // ReadPartAttributes then skips that attribute.
                                partName = reader.GetAttribute(0).ToUpperInvariant();
                                parts.F(partName, ReadPartAttributes(reader));

                                break;
                            case "IMAGE":
                                // Image names keep their case. The image is stored only when
                                // images.I(imageName) is false. Otherwise its Data child is passed
                                // over by later Read calls, because DATA matches no case.
                                imageName = reader.GetAttribute(0);
                                if (!images.I(imageName)) {
                                    images.F(imageName, ReadImageData(reader));
                                }

                                break;
                            }
                        }
                    }
                } while (reader.Read());

                // After loading, SCROLLBAR, LABEL and HEADER.HEADERSORTARROW each get an empty
                // attribute set when parts.G returns false for them, so lookups of those names
                // find an entry.
                if (!parts.G("SCROLLBAR")) {
                    parts.F("SCROLLBAR", new YL());
                }
                if (!parts.G("LABEL")) {
                    parts.F("LABEL", new YL());
                }
                if (!parts.G("HEADER.HEADERSORTARROW")) {
                    parts.F("HEADER.HEADERSORTARROW", new YL());
                }

                // When DATETIMEPICKER is absent, it and its drop-down button are built from clones
                // of LISTBOX and COMBOBOX.DROPDOWNBUTTON. Both of those parts must be present in
                // the skin.
                if (!parts.G("DATETIMEPICKER")) {
                    parts.F("DATETIMEPICKER", (YL)parts["LISTBOX"].Clone());
                    parts.F("DATETIMEPICKER.DROPDOWNBUTTON", (YL)parts["COMBOBOX.DROPDOWNBUTTON"].Clone());
                }
            } finally {
                reader.Close();
            }
        }

        /// <summary>
        /// Saves to the current fileName and stamps version A.
        /// </summary>
        public void R() {
            R(fileName, A);
        }

        public void R(string path) {
            R(path, KL.A);
        }

        /// <summary>
        /// Writes the whole skin as indented UTF-8 XML: root attributes first, then every parts
        /// entry, then every image. fileName, version and info.I are switched to the target before
        /// writing starts, so they change even if writing then fails.
        /// </summary>
        public void R(string path, string newVersion) {
            fileName = path;
            version = newVersion;
            info.I = path;
            // XmlTextWriter creates or overwrites the file at path as soon as it is constructed.
            XmlTextWriter writer = new XmlTextWriter(path, System.Text.Encoding.UTF8);

            writer.Formatting = Formatting.Indented;
            writer.Indentation = 2;
            try {
                writer.WriteStartDocument();
                writer.WriteComment("TelsaNex Skin File - (C) 2007-2009 Contoso Corporation, All rights Reserved");
                writer.WriteStartElement("Skin");
                writer.WriteAttributeString("Name", info.K);
                writer.WriteAttributeString("Version", newVersion);
                writer.WriteAttributeString("Revision", revision.ToString());
                writer.WriteAttributeString("ColorScheme", info.O);
                writer.WriteAttributeString("FontSize", info.P.ToString());
                writer.WriteAttributeString("Description", info.L);
                writer.WriteAttributeString("Author", info.M);
                // IL.A is written as no attribute at all, which ReadSkin maps back to IL.A, so
                // saving and reloading keeps the mode.
                if (renameMode == IL.C) {
                    writer.WriteAttributeString("RenameMode", "Rename");
                } else if (renameMode == IL.B) {
                    writer.WriteAttributeString("RenameMode", "Renumber");
                }

                // Names are copied from parts.J and paired by position with parts[index]. This
                // relies on J listing keys in the same order as integer indexing.
                string[] names = new string[parts.Count];
                {
                    parts.J.CopyTo(names, 0);
                    int index;
                    for (index = 0; index < names.Length; index++) {
                        // GLOBALS and SYSMETRICS are matched ignoring case and written as elements
                        // of their own name; every other key becomes a Part element.
                        if (string.Compare(names[index], "GLOBALS", true) == 0) {
                            WriteSection(writer, names[index], parts[index]);
                        } else if (string.Compare(names[index], "SYSMETRICS", true) == 0) {
                            WriteSection(writer, names[index], parts[index]);
                        } else {
                            WritePart(writer, names[index], parts[index]);
                        }
                    }
                }

                // Image names are paired with images[index] by position in the same way as part
                // names.
                names = new string[images.Count];
                {
                    images.K.CopyTo(names, 0);
                    int index;
                    for (index = 0; index < names.Length; index++) {
                        WriteImage(writer, names[index], images[index]);
                    }
                }

                writer.WriteEndElement();
                writer.WriteEndDocument();
            } finally {
                if (writer != null) {
                    writer.Flush();
                    writer.Close();
                }
            }
        }

        /// <summary>
        /// Builds a CC from the main part and one W result per child name, kept in the order of
        /// childNames.
        /// </summary>
        public CC S(string partName, string[] childNames) {
            PC main = W(partName);
            PC[] children = new PC[childNames.Length];
            int index;
            for (index = 0; index < childNames.Length; index++) {
                children[index] = W(childNames[index]);
            }

            CC result = new CC(main, children);

            return result;
        }

        /// <summary>
        /// Empty names leave a null slot, so the result matches partNames in length and position,
        /// e.g. {"BUTTON", "", "EDIT"} gives {PC, null, PC}.
        /// </summary>
        public PC[] T(string[] partNames) {
            PC[] result = new PC[partNames.Length];
            for (int index = 0; index < partNames.Length; index++) {
                if (partNames[index] != "") {
                    result[index] = W(partNames[index]);
                }
            }

            return result;
        }

        public CC S(string partName) {
            PC part = W(partName);

            CC result = new CC(part);

            return result;
        }

        /// <summary>
        /// Returns null when parts["GLOBALS"] yields null. Otherwise only the five edge color keys
        /// are converted and other keys are ignored. Keys are upper-cased first, so edgeLightColor
        /// and EDGELIGHTCOLOR reach the same case.
        /// </summary>
        public YM U() {
            YL globals = parts["GLOBALS"];

            if (globals == null) {
                return null;
            }

            YM result = new YM();

            // key lives outside the loop so the catch can name the property that failed. The
            // thrown FormatException carries the caught exception's InnerException as its own
            // inner exception.
            string key = "";
            string value = "";
            try {
                for (int index = 0; index < globals.Count; index++) {
                    key = globals.E(index).ToUpperInvariant();
                    value = globals[index];

                    string property;
                    if ((property = key) != null) {
                        switch (property) {
                        case "EDGELIGHTCOLOR": result.F = global::A.A.G(value); break;
                        case "EDGEHIGHLIGHTCOLOR": result.G = global::A.A.G(value); break;
                        case "EDGESHADOWCOLOR": result.H = global::A.A.G(value); break;
                        case "EDGEDKSHADOWCOLOR": result.I = global::A.A.G(value); break;
                        case "EDGEFILLCOLOR": result.J = global::A.A.G(value); break;
                        }
                    }
                }
            } catch (Exception ex) {
                throw new System.FormatException(string.Format("Invalid theme property ({0})", key), ex.InnerException);
            }

            return result;
        }

        /// <summary>
        /// Unlike U, this returns a default KK rather than null when SYSMETRICS is missing. Each
        /// known key is routed to its own global::A.A helper, and unknown keys are ignored.
        /// </summary>
        public KK V() {
            KK metrics = new KK();

            YL properties = parts["SYSMETRICS"];

            if (properties != null) {
                string key = "";
                string value = "";

                try {
                    for (int index = 0; index < properties.Count; index++) {
                        key = properties.E(index).ToUpperInvariant();
                        value = properties[index];

                        String property = key;
                        switch (property) {
                        case "CAPTIONFONT": metrics.ED = global::A.A.P(value); break;
                        case "SMALLCAPTIONFONT": metrics.FD = global::A.A.P(value); break;
                        case "MENUFONT": metrics.GD = global::A.A.P(value); break;
                        case "STATUSFONT": metrics.HD = global::A.A.P(value); break;
                        case "MSGBOXFONT": metrics.ID = global::A.A.P(value); break;
                        case "ICONTITLEFONT": metrics.JD = global::A.A.P(value); break;
                        case "CAPTIONBARWIDTH": metrics.LD = global::A.A.y(value); break;
                        case "CAPTIONBARHEIGHT": metrics.MD = global::A.A.y(value); break;
                        case "CAPTIONHEIGHTADJUST": metrics.ND = global::A.A.y(value); break;
                        case "FIXEDFRAMEWIDTH": metrics.OD = global::A.A.y(value); break;
                        case "SIZINGFRAMEWIDTH": metrics.PD = global::A.A.y(value); break;
                        case "SMCAPTIONBARWIDTH": metrics.RD = global::A.A.y(value); break;
                        case "SMCAPTIONBARHEIGHT": metrics.SD = global::A.A.y(value); break;
                        case "SMCAPTIONHEIGHTADJUST": metrics.QD = global::A.A.y(value); break;
                        case "SCROLLBARWIDTH": metrics.VD = global::A.A.y(value); break;
                        case "SCROLLBARHEIGHT": metrics.WD = global::A.A.y(value); break;
                        case "MENUBARWIDTH": metrics.TD = global::A.A.y(value); break;
                        case "MENUBARHEIGHT": metrics.UD = global::A.A.y(value); break;
                        case "FLATMENUS": metrics.KD = global::A.A.C(value); break;
                        case "MINCOLORDEPTH": metrics.YD = global::A.A.y(value); break;
                        case "CSSNAME": metrics.ZD = global::A.A.D(value); break;
                        case "XMLNAME": metrics.AE = global::A.A.D(value); break;
                        case "SCROLLBAR": metrics.BE = global::A.A.G(value); break;
                        case "BACKGROUND": metrics.CE = global::A.A.G(value); break;
                        case "ACTIVECAPTION": metrics.DE = global::A.A.G(value); break;
                        case "INACTIVECAPTION": metrics.EE = global::A.A.G(value); break;
                        case "MENU": metrics.FE = global::A.A.G(value); break;
                        case "WINDOW": metrics.GE = global::A.A.G(value); break;
                        case "WINDOWFRAME": metrics.HE = global::A.A.G(value); break;
                        case "MENUTEXT": metrics.IE = global::A.A.G(value); break;
                        case "WINDOWTEXT": metrics.JE = global::A.A.G(value); break;
                        case "CAPTIONTEXT": metrics.KE = global::A.A.G(value); break;
                        case "ACTIVEBORDER": metrics.LE = global::A.A.G(value); break;
                        case "INACTIVEBORDER": metrics.ME = global::A.A.G(value); break;
                        case "APPWORKSPACE": metrics.NE = global::A.A.G(value); break;
                        case "HIGHLIGHT": metrics.OE = global::A.A.G(value); break;
                        case "HIGHLIGHTTEXT": metrics.PE = global::A.A.G(value); break;
                        case "BTNFACE": metrics.QE = global::A.A.G(value); break;
                        case "BTNSHADOW": metrics.RE = global::A.A.G(value); break;
                        case "GRAYTEXT": metrics.SE = global::A.A.G(value); break;
                        case "BTNTEXT": metrics.TE = global::A.A.G(value); break;
                        case "INACTIVECAPTIONTEXT": metrics.UE = global::A.A.G(value); break;
                        case "BTNHIGHLIGHT": metrics.VE = global::A.A.G(value); break;
                        case "DKSHADOW3D": metrics.WE = global::A.A.G(value); break;
                        case "LIGHT3D": metrics.XE = global::A.A.G(value); break;
                        case "INFOTEXT": metrics.YE = global::A.A.G(value); break;
                        case "INFOBK": metrics.ZE = global::A.A.G(value); break;
                        case "BUTTONALTERNATEFACE": metrics.AF = global::A.A.G(value); break;
                        case "HOTTRACKING": metrics.BF = global::A.A.G(value); break;
                        case "GRADIENTACTIVECAPTION": metrics.CF = global::A.A.G(value); break;
                        case "GRADIENTINACTIVECAPTION": metrics.DF = global::A.A.G(value); break;
                        case "MENUHILIGHT": metrics.EF = global::A.A.G(value); break;
                        case "MENUBAR": metrics.FF = global::A.A.G(value); break;
                        case "FIXEDSINGLE": metrics.HF = global::A.A.G(value); break;
                        }
                    }
                } catch (Exception ex) {
                    // Reports the upper-cased key that failed, e.g. "Invalid theme property
                    // (MENUFONT)".
                    throw new System.FormatException(string.Format("Invalid theme property ({0})", key), ex.InnerException);
                }
            }

            return metrics;
        }

        /// <summary>
        /// Always returns a new PC for partName, even when parts has no entry. BF becomes true only
        /// when the entry exists and has at least one attribute. Each attribute is converted by the
        /// helper for its upper-cased key, and unknown keys are ignored.
        /// </summary>
        public PC W(string partName) {
            PC part = new PC(partName);

            YL properties = parts[partName];

            if ((properties != null) && (properties.Count > 0)) {
                part.BF = true;
                string key = "";
                string value = "";

                try {
                    for (int index = 0; index < properties.Count; index++) {
                        key = properties.E(index).ToUpperInvariant();
                        value = properties[index];

                        string property = key;
                        switch (property) {
                        case "TRANSPARENT": part.CF = global::A.A.C(value); break;
                        case "AUTOSIZE": part.DF = global::A.A.C(value); break;
                        case "BORDERONLY": part.EF = global::A.A.C(value); break;
                        case "COMPOSITED": part.FF = global::A.A.C(value); break;
                        case "BGFILL": part.GF = global::A.A.C(value); break;
                        case "GLYPHTRANSPARENT": part.HF = global::A.A.C(value); break;
                        case "GLYPHONLY": part.IF = global::A.A.C(value); break;
                        case "ALWAYSSHOWSIZINGBAR": part.JF = global::A.A.C(value); break;
                        case "MIRRORIMAGE": part.KF = global::A.A.C(value); break;
                        case "UNIFORMSIZING": part.LF = global::A.A.C(value); break;
                        case "INTEGRALSIZING": part.MF = global::A.A.C(value); break;
                        case "SOURCEGROW": part.NF = global::A.A.C(value); break;
                        case "SOURCESHRINK": part.OF = global::A.A.C(value); break;
                        case "IMAGECOUNT": part.PF = global::A.A.y(value); break;
                        case "ALPHALEVEL": part.QF = global::A.A.y(value); break;
                        case "BORDERSIZE": part.RF = global::A.A.y(value); break;
                        case "ROUNDCORNERWIDTH": part.SF = global::A.A.y(value); break;
                        case "ROUNDCORNERHEIGHT": part.TF = global::A.A.y(value); break;
                        case "GRADIENTRATIO1": part.UF = global::A.A.y(value); break;
                        case "GRADIENTRATIO2": part.VF = global::A.A.y(value); break;
                        case "GRADIENTRATIO3": part.WF = global::A.A.y(value); break;
                        case "GRADIENTRATIO4": part.XF = global::A.A.y(value); break;
                        case "GRADIENTRATIO5": part.YF = global::A.A.y(value); break;
                        case "PROGRESSCHUNKSIZE": part.ZF = global::A.A.y(value); break;
                        case "PROGRESSSPACESIZE": part.AG = global::A.A.y(value); break;
                        case "SATURATION": part.BG = global::A.A.y(value); break;
                        case "TEXTBORDERSIZE": part.CG = global::A.A.y(value); break;
                        case "ALPHATHRESHOLD": part.DG = global::A.A.y(value); break;
                        case "WIDTH": part.EG = global::A.A.y(value); break;
                        case "HEIGHT": part.FG = global::A.A.y(value); break;
                        case "GLYPHINDEX": part.JG = global::A.A.y(value); break;
                        case "TRUESIZESTRETCHMARK": part.KG = global::A.A.y(value); break;
                        case "MINDPI1": part.LG = global::A.A.y(value); break;
                        case "MINDPI2": part.MG = global::A.A.y(value); break;
                        case "MINDPI3": part.NG = global::A.A.y(value); break;
                        case "MINDPI4": part.OG = global::A.A.y(value); break;
                        case "MINDPI5": part.PG = global::A.A.y(value); break;
                        case "FONT": part.RG = global::A.A.P(value); break;
                        case "GLYPHFONT": part.QG = global::A.A.P(value); break;
                        // Image keys are resolved only when images.I(value) is true. The name goes
                        // into one field and global::A.A.L of the stored data into another. A
                        // reference to an image that was not loaded leaves both fields at their
                        // defaults without error.
                        case "IMAGEFILE": if (images.I(value)) {
                                part.AH = value;
                                part.SG = global::A.A.L(images[value]);
                            }

                            break;
                        case "IMAGEFILE1": if (images.I(value)) {
                                part.BH = value;
                                part.TG = global::A.A.L(images[value]);
                            }

                            break;
                        case "IMAGEFILE2": if (images.I(value)) {
                                part.CH = value;
                                part.UG = global::A.A.L(images[value]);
                            }

                            break;
                        case "IMAGEFILE3": if (images.I(value)) {
                                part.DH = value;
                                part.VG = global::A.A.L(images[value]);
                            }

                            break;
                        case "IMAGEFILE4": if (images.I(value)) {
                                part.EH = value;
                                part.WG = global::A.A.L(images[value]);
                            }

                            break;
                        case "IMAGEFILE5": if (images.I(value)) {
                                part.FH = value;
                                part.XG = global::A.A.L(images[value]);
                            }

                            break;
                        case "STOCKIMAGEFILE": if (images.I(value)) {
                                part.HH = value;
                                part.YG = global::A.A.L(images[value]);
                            }

                            break;
                        case "GLYPHIMAGEFILE": if (images.I(value)) {
                                part.GH = value;
                                part.ZG = global::A.A.L(images[value]);
                            }

                            break;
                        case "TEXT": part.IH = global::A.A.D(value); break;
                        case "OFFSET": part.JH = global::A.A.F(value); break;
                        case "BUTTONOFFSET": part.KH = global::A.A.F(value); break;
                        case "TEXTSHADOWOFFSET": part.LH = global::A.A.F(value); break;
                        case "MINSIZE": part.MH = global::A.A.E(value); break;
                        case "MINSIZE1": part.NH = global::A.A.E(value); break;
                        case "MINSIZE2": part.OH = global::A.A.E(value); break;
                        case "MINSIZE3": part.PH = global::A.A.E(value); break;
                        case "MINSIZE4": part.QH = global::A.A.E(value); break;
                        case "MINSIZE5": part.RH = global::A.A.E(value); break;
                        case "NORMALSIZE": part.SH = global::A.A.E(value); break;
                        case "SIZINGMARGINS": part.TH = global::A.A.I(value); break;
                        case "CONTENTMARGINS": part.UH = global::A.A.I(value); break;
                        case "CAPTIONMARGINS": part.VH = global::A.A.I(value); break;
                        case "COLOR": part.WH = global::A.A.G(value); break;
                        case "BORDERCOLOR": part.XH = global::A.A.G(value); break;
                        case "FILLCOLOR": part.YH = global::A.A.G(value); break;
                        case "TEXTCOLOR": part.ZH = global::A.A.G(value); break;
                        case "BACKCOLOR": part.BI = global::A.A.G(value); break;
                        case "DISABLEDTEXTCOLOR": part.AI = global::A.A.G(value); break;
                        case "DISABLEDBACKCOLOR": part.CI = global::A.A.G(value); break;
                        case "EDGELIGHTCOLOR": part.EI = global::A.A.G(value); break;
                        case "EDGEHIGHLIGHTCOLOR": part.FI = global::A.A.G(value); break;
                        case "EDGESHADOWCOLOR": part.GI = global::A.A.G(value); break;
                        case "EDGEDKSHADOWCOLOR": part.HI = global::A.A.G(value); break;
                        case "EDGEFILLCOLOR": part.II = global::A.A.G(value); break;
                        case "TRANSPARENTCOLOR": part.JI = global::A.A.G(value); break;
                        case "GRADIENTCOLOR1": part.KI = global::A.A.G(value); break;
                        case "GRADIENTCOLOR2": part.LI = global::A.A.G(value); break;
                        case "GRADIENTCOLOR3": part.MI = global::A.A.G(value); break;
                        case "GRADIENTCOLOR4": part.NI = global::A.A.G(value); break;
                        case "GRADIENTCOLOR5": part.OI = global::A.A.G(value); break;
                        case "SHADOWCOLOR": part.PI = global::A.A.G(value); break;
                        case "GLOWCOLOR": part.QI = global::A.A.G(value); break;
                        case "TEXTBORDERCOLOR": part.RI = global::A.A.G(value); break;
                        case "TEXTSHADOWCOLOR": part.SI = global::A.A.G(value); break;
                        case "GLYPHTEXTCOLOR": part.TI = global::A.A.G(value); break;
                        case "GLYPHTRANSPARENTCOLOR": part.UI = global::A.A.G(value); break;
                        case "FILLCOLORHINT": part.VI = global::A.A.G(value); break;
                        case "BORDERCOLORHINT": part.WI = global::A.A.G(value); break;
                        case "ACCENTCOLORHINT": part.XI = global::A.A.G(value); break;
                        case "BGTYPE": part.YI = global::A.A.R(value); break;
                        case "BORDERTYPE": part.ZI = global::A.A.S(value); break;
                        case "FILLTYPE": part.AJ = global::A.A.T(value); break;
                        case "SIZINGTYPE": part.BJ = global::A.A.U(value); break;
                        case "HALIGN": part.CJ = global::A.A.V(value); break;
                        case "CONTENTALIGNMENT": part.DJ = global::A.A.W(value); break;
                        case "VALIGN": part.EJ = global::A.A.X(value); break;
                        case "OFFSETTYPE": part.FJ = global::A.A.Y(value); break;
                        case "ICONEFFECT": part.GJ = global::A.A.Z(value); break;
                        case "TEXTSHADOWTYPE": part.HJ = global::A.A.AB(value); break;
                        case "IMAGELAYOUT": part.IJ = global::A.A.BB(value); break;
                        case "GLYPHTYPE": part.JJ = global::A.A.CB(value); break;
                        case "IMAGESELECTTYPE": part.KJ = global::A.A.DB(value); break;
                        case "GLYPHFONTSIZINGTYPE": part.LJ = global::A.A.EB(value); break;
                        case "TRUESIZESCALINGTYPE": part.MJ = global::A.A.FB(value); break;
                        }
                    }
                } catch (Exception ex) {
                    // Wraps any conversion failure with the offending key, e.g. a bad BORDERSIZE
                    // value reports "Invalid theme property (BORDERSIZE)".
                    throw new System.FormatException(string.Format("Invalid theme property ({0})", key), ex.InnerException);
                }
            }

            // VE runs after all properties are applied, including for parts with no attributes.
            part.VE();

            return part;
        }

        /// <summary>
        /// Rewrites image references in every part under the chosen scheme and renames the stored
        /// images to match. The case-insensitive renamed table maps old names to new ones, so an
        /// image shared by several parts is renamed once and each later reference reuses the same
        /// new name.
        /// </summary>
        public void X(IL mode) {
            System.Collections.Hashtable renamed = new Hashtable(CaseInsensitiveHashCodeProvider.DefaultInvariant, StringComparer.OrdinalIgnoreCase);
            renameMode = mode;
            for (int partIndex = 0; partIndex < parts.Count; partIndex++) {
                // The lower-cased part name is the base for IL.C names, e.g. BUTTON.PUSHBUTTON
                // with IMAGEFILE2 becomes button.pushbutton2.png.
                string partName = parts.D(partIndex).ToLowerInvariant();
                YL properties = parts[partIndex];
                // Walks attributes from last to first, so indexes still to be visited stay valid
                // if properties.G changes the collection.
                for (int index = properties.Count - 1; index >= 0; index--) {
                    string key = properties.E(index);
                    string value = properties[index];
                    string upperKey = key.ToUpperInvariant();

                    string newName;
                    switch (upperKey) {
                    case "IMAGEFILE":
                    case "IMAGEFILE1":
                    case "IMAGEFILE2":
                    case "IMAGEFILE3":
                    case "IMAGEFILE4":
                    case "IMAGEFILE5":
                    case "STOCKIMAGEFILE":
                    case "GLYPHIMAGEFILE":
                        // A name already renamed in this pass is replaced directly, and the images
                        // rename below is skipped.
                        newName = renamed[value] as string;
                        if (newName != null) {
                            properties[index] = newName;
                            continue;
                        }

                        if (mode == IL.B) {
                            // IL.B numbers images in first-renamed order, starting from
                            // renamed.Count + 1, e.g. the third distinct image becomes image3.png.
                            // A removed reference adds no entry, so it does not consume a number.
                            newName = "image" + (renamed.Count + 1) + ".png";
                            break;
                        }

                        if (mode == IL.C) {
                            string suffix = "";
                            switch (upperKey) {
                            case "IMAGEFILE": suffix = ""; break;
                            case "IMAGEFILE1": suffix = "1"; break;
                            case "IMAGEFILE2": suffix = "2"; break;
                            case "IMAGEFILE3": suffix = "3"; break;
                            case "IMAGEFILE4": suffix = "4"; break;
                            case "IMAGEFILE5": suffix = "5"; break;
                            case "STOCKIMAGEFILE": suffix = ".stock"; break;
                            case "GLYPHIMAGEFILE": suffix = ".glyph"; break;
                            }

                            newName = partName + suffix + ".png";
                            break;
                        }

                        // Any other mode lower-cases the old name and turns a _bmp, _gif or _png
                        // ending into .png, e.g. Button_BMP becomes button.png. Replace changes
                        // every occurrence of that text in the name, not only the ending.
                        newName = value.ToLowerInvariant();
                        if (newName.EndsWith("_bmp", StringComparison.OrdinalIgnoreCase)) {
                            newName = newName.Replace("_bmp", ".png");
                        } else if (newName.EndsWith("_gif", StringComparison.OrdinalIgnoreCase)) {
                            newName = newName.Replace("_gif", ".png");
                        } else if (newName.EndsWith("_png", StringComparison.OrdinalIgnoreCase)) {
                            newName = newName.Replace("_png", ".png");
                        }

                        break;
                    default:
                        // Attributes that are not image references are left as they are.
                        continue;
                    }

                    // When images.I(value) is false and the name was not renamed earlier,
                    // properties.G(key) is called and the loop moves on without renaming.
                    if (!images.I(value) && !renamed.Contains(value)) {
                        properties.G(key);
                        continue;
                    }

                    // images.H receives the old and new name. The mapping and the attribute value
                    // are then updated, so later references and later parts see the new name.
                    images.H(value, newName);
                    renamed[value] = newName;
                    properties[index] = newName;
                }
            }
        }

        /// <summary>
        /// Keys taken from images[imageIndex] are compared, ignoring case, with every attribute
        /// value of every part. Keys that match nothing are passed to images.G.
        /// </summary>
        private void RemoveUnusedImages() {
            Hashtable unused = new Hashtable(CaseInsensitiveHashCodeProvider.DefaultInvariant, StringComparer.OrdinalIgnoreCase);
            for (int imageIndex = 0; imageIndex < images.Count; imageIndex++) {
                unused[images[imageIndex]] = null;
            }

            for (int partIndex = 0; partIndex < parts.Count; partIndex++) {
                YL properties = parts[partIndex];
                for (int index = 0; index < properties.Count; index++) {
                    if (unused.Contains(properties[index])) {
                        unused.Remove(properties[index]);
                    }
                }
            }

            if (unused.Count > 0) {
                string[] names = new String[unused.Count];
                unused.Keys.CopyTo(names, 0);
                for (int index = 0; index < names.Length; index++) {
                    images.G(names[index]);
                }
            }
        }

        /// <summary>
        /// Copies every attribute in document order and keeps the original name case; ReadSkin uses
        /// it for GLOBALS and SYSMETRICS.
        /// </summary>
        private YL ReadAttributes(XmlTextReader reader) {
            YL properties = new YL();
            int count = reader.AttributeCount;
            for (int index = 0; index < count; index++) {
                reader.MoveToAttribute(index);
                properties.F(reader.Name, reader.Value);
            }

            return properties;
        }

        /// <summary>
        /// Starts at index 1 because ReadSkin already took attribute 0 as the part name.
        /// </summary>
        private YL ReadPartAttributes(XmlTextReader reader) {
            YL properties = new YL();
            int count = reader.AttributeCount;
            for (int index = 1; index < count; index++) {
                reader.MoveToAttribute(index);
                properties.F(reader.Name, reader.Value);
            }

            return properties;
        }

        /// <summary>
        /// Expects Data to be the first child of Image. ReadElementString leaves the reader on the
        /// node after Data's end tag, and the loop's next Read continues from there.
        /// </summary>
        private string ReadImageData(XmlTextReader reader) {
            reader.ReadStartElement();
            string data = reader.ReadElementString("Data");
            return data;
        }

        /// <summary>
        /// Writes one attribute per entry under the stored name, the same layout ReadAttributes
        /// reads back.
        /// </summary>
        private void WriteSection(XmlTextWriter writer, string name, YL properties) {
            writer.WriteStartElement(name);
            for (int index = 0; index < properties.Count; index++) {
                writer.WriteAttributeString(properties.E(index), properties[index]);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the lower-cased part name as the first attribute, where ReadSkin's
        /// GetAttribute(0) expects it. ReadSkin upper-cases it again on load.
        /// </summary>
        private void WritePart(XmlTextWriter writer, string name, YL properties) {
            writer.WriteStartElement("Part");
            writer.WriteAttributeString("Name", name.ToLowerInvariant());

            for (int index = 0; index < properties.Count; index++) {
                writer.WriteAttributeString(properties.E(index), properties[index]);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Mirrors ReadImageData: the name keeps its case and the data goes into a Data child
        /// element.
        /// </summary>
        private void WriteImage(XmlTextWriter writer, string name, string data) {
            writer.WriteStartElement("Image");
            writer.WriteAttributeString("Name", name);
            writer.WriteElementString("Data", data);
            writer.WriteEndElement();
        }

        internal IL FB => renameMode;

        /// <summary>
        /// 0 unless a Revision attribute was read.
        /// </summary>
        internal int GB => revision;

        /// <summary>
        /// Empty for stream-loaded skins and updated by each R(path, newVersion) call.
        /// </summary>
        public string HB => fileName;
    }
}
