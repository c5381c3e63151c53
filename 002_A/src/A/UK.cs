/*
 * Holds the descriptive values of one entry: name, description, author, data, scheme, file name,
 * date and font size. The public constructors set defaults, Clone makes an independent copy
 * through the private copy constructor, and ToString builds a display name from the name and the
 * scheme.
 */
namespace A {
    using System;
    using System.Drawing.Design;
    using System.Runtime.CompilerServices;
    using TelsaNex.VisualStyles;

    internal sealed class UK : ICloneable {
        private string name;
        private string description;
        private string author;
        private string data;
        private string scheme;
        private string fileName;
        private DateTime date;
        private FontSize fontSize;

        /// <summary>
        /// string.Copy throws ArgumentNullException for null, so every string field of source must
        /// be non-null; each copy is a new string instance.
        /// </summary>
        private UK(UK source) {
            this.name = string.Copy(source.K);
            this.fileName = string.Copy(source.I);
            this.data = string.Copy(source.J);
            this.scheme = string.Copy(source.O);
            this.author = string.Copy(source.M);
            this.description = string.Copy(source.L);
            this.date = source.N;
            this.fontSize = source.fontSize;
        }

        /// <summary>
        /// Author and scheme start as fixed strings, the date as today, the font size as
        /// NormalSize, and every other string as empty. The file name constructor differs only in
        /// taking the file name from its argument.
        /// </summary>
        public UK() {
            this.name = string.Empty;
            this.description = string.Empty;
            this.author = "TelsaNex";
            this.data = string.Empty;
            this.scheme = "Default";
            this.fileName = string.Empty;
            this.date = DateTime.Today;
            this.fontSize = FontSize.NormalSize;
        }

        public UK(string A) {
            this.fileName = A;
            this.name = string.Empty;
            this.description = string.Empty;
            this.author = "TelsaNex";
            this.data = string.Empty;
            this.scheme = "Default";
            this.date = DateTime.Today;
            this.fontSize = FontSize.NormalSize;
        }

        public object Clone() {
            return new UK(this);
        }

        /// <summary>
        /// An empty name gives an empty string. Otherwise the first character is upper-cased with
        /// invariant rules, and the scheme is added in parentheses unless it equals the name,
        /// ignoring case. Name "blue" with scheme "Blue" gives "Blue"; with scheme "large" it gives
        /// "Blue (large)".
        /// </summary>
        public override string ToString() {
            if (this.name.Length == 0) {
                return string.Empty;
            }
            if (string.Compare(this.name, this.scheme, true) == 0) {
                return string.Format("{0}{1}", char.ToUpperInvariant(this.name[0]), this.name.Substring(1));
            }
            return string.Format("{0}{1} ({2})", char.ToUpperInvariant(this.name[0]), this.name.Substring(1), this.scheme);
        }

        internal string I {
            get {
                return this.fileName;
            }
            set {
                this.fileName = value;
            }
        }

        internal string J {
            get {
                return this.data;
            }
            set {
                this.data = value;
            }
        }

        public string K {
            get {
                return this.name;
            }
            set {
                this.name = value;
            }
        }

        public string L {
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }

        public string M {
            get {
                return this.author;
            }
            set {
                this.author = value;
            }
        }

        public DateTime N {
            get {
                return this.date;
            }
            set {
                this.date = value;
            }
        }

        public string O {
            get {
                return this.scheme;
            }
            set {
                this.scheme = value;
            }
        }

        public FontSize P {
            get {
                return this.fontSize;
            }
            set {
                this.fontSize = value;
            }
        }
    }
}
