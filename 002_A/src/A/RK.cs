/*
 * A license that is either built from licensee, type and product values into an encrypted key
 * string, or parsed back from such a key. Building hashes type, licensee and product into a
 * checksum. It then encrypts five fields (issue date, licensee, type, product, checksum) with a
 * TripleDES key derived by MD5 from one of two stored key strings, chosen by keyIndex. Parsing
 * decrypts with the same index and splits the text on newlines and commas; any failure marks the
 * license invalid. The check methods compare the checksum, the type and product values, and the
 * issue date against the current date.
 */
namespace A {
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Security.Cryptography;

    internal sealed class RK : License {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private DateTime issueDate;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string licensee;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string licenseType;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string productName;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string checksum;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string licenseKey;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private int keyIndex;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private bool isInvalid;

        [DebuggerHidden]
        internal RK(Type _assemblyType, string _licenseeName, int _keyIndex) {
            this.issueDate = RO.A();
            this.licenseType = XN.A(176);
            this.licensee = _licenseeName;
            this.productName = XN.A(159);
            this.keyIndex = _keyIndex;
            string _issueDate = NO.A(XN.A(383), QO.A(ref this.issueDate), PO.A(ref this.issueDate), OO.A(ref this.issueDate));
            this.checksum = this.Hash(MO.A(this.licenseType, this.licensee, this.productName));
            this.licenseKey = this.Encrypt(LO.A(XN.A(406), new object[5] { _issueDate, this.licensee, this.licenseType, this.productName, this.checksum }), this.GetKey(_keyIndex));
        }

        [DebuggerHidden]
        internal RK(Type _assemblyType, int _keyIndex) {
            this.issueDate = RO.A();
            this.licenseType = XN.A(176);
            this.licensee = SO.A(_assemblyType);
            this.productName = XN.A(159);
            this.keyIndex = _keyIndex;
            string _issueDate = NO.A(XN.A(383), QO.A(ref this.issueDate), PO.A(ref this.issueDate), OO.A(ref this.issueDate));
            this.checksum = this.Hash(MO.A(this.licenseType, this.licensee, this.productName));
            this.licenseKey = this.Encrypt(LO.A(XN.A(406), new object[5] { _issueDate, this.licensee, this.licenseType, this.productName, this.checksum }), this.GetKey(_keyIndex));
        }

        [DebuggerHidden]
        internal RK(string _licenseKey, int _keyIndex) {
            this.licenseKey = _licenseKey;
            this.checksum = XN.A(445);
            this.keyIndex = _keyIndex;
            try {
                string[] _licenseParts;
                string _decrypted = this.Decrypt(this.licenseKey, this.GetKey(_keyIndex));
                _licenseParts = UO.A(_decrypted, new char[1] { '\n' });
                string[] _issueDateParts = UO.A(_licenseParts[0], new char[1] { ',' });
                // The first line holds three comma-separated numbers: part 0 is the day, part 1
                // the month and part 2 the year.
                this.issueDate = new DateTime(TO.A(_issueDateParts[2]), TO.A(_issueDateParts[1]), TO.A(_issueDateParts[0]));
                this.licensee = _licenseParts[1];
                this.licenseType = _licenseParts[2];
                this.productName = _licenseParts[3];
                this.checksum = _licenseParts[4];
            }
            catch {
                this.isInvalid = true;
            }
        }

        [DebuggerHidden]
        internal RK(string _licensee, string _licenseType, string _productName, int _keyIndex) {
            this.issueDate = RO.A();
            this.licenseType = WO.A(XO.A(_licenseType));
            this.licenseType = VO.A(this.licenseType, '\n', '_');
            this.licensee = XO.A(_licensee);
            this.licensee = VO.A(this.licensee, '\n', '_');
            this.productName = WO.A(XO.A(_productName));
            this.productName = VO.A(this.productName, '\n', '_');
            this.keyIndex = _keyIndex;
            string _issueDate = NO.A(XN.A(383), QO.A(ref this.issueDate), PO.A(ref this.issueDate), OO.A(ref this.issueDate));
            this.checksum = this.Hash(MO.A(this.licenseType, this.licensee, this.productName));
            this.licenseKey = this.Encrypt(LO.A(XN.A(406), new object[5] { _issueDate, this.licensee, this.licenseType, this.productName, this.checksum }), this.GetKey(_keyIndex));
        }

        [DebuggerHidden]
        public override void Dispose() {
            this.issueDate = DateTime.MinValue;
            this.licensee = null;
            this.licenseType = null;
            this.productName = null;
            this.checksum = null;
        }

        [DebuggerHidden]
        internal bool A(Type _assemblyType) {
            if (!this.isInvalid) {
                if (_assemblyType != null) {
                    if (KO.A(this.checksum, this.Hash(MO.A(this.licenseType, this.licensee, this.productName))) && !YO.A(this.licenseType, this.c_) && !YO.A(this.productName, this.c_)) {
                        return this.Equal(SO.A(_assemblyType), this.licensee);
                    }
                    return false;
                }
                if (KO.A(this.checksum, this.Hash(MO.A(this.licenseType, this.licensee, this.productName))) && !YO.A(this.licenseType, this.c_)) {
                    return !YO.A(this.productName, this.c_);
                }
                return false;
            }
            return false;
        }

        [DebuggerHidden]
        internal bool A() {
            if (!this.isInvalid) {
                if (this.Equal(this.licenseType, XN.A(82))) {
                    return this.Equal(this.productName, XN.A(159));
                }
                return false;
            }
            return false;
        }

        [DebuggerHidden]
        internal bool B() {
            if (!this.isInvalid) {
                if (!(this.Equal(this.licenseType, XN.A(176)) || this.Equal(this.licenseType, XN.A(82)))) {
                    return false;
                }
                return this.Equal(this.productName, XN.A(159));
            }
            return false;
        }

        [DebuggerHidden]
        internal bool C() {
            bool flag = false;
            if (this.B()) {
                if (BP.A(this.issueDate, RO.A())) {
                    flag = true;
                }
                else if (this.Equal(this.licenseType, XN.A(82))) {
                    if (ZO.A(AP.A(RO.A(), this.issueDate), new TimeSpan(90, 0, 0, 0))) {
                        flag = true;
                    }
                }
                else if (ZO.A(AP.A(RO.A(), this.issueDate), new TimeSpan(20, 0, 0, 0))) {
                    flag = true;
                }
            }
            return flag;
        }

        [DebuggerHidden]
        private string Hash(string value) {
            MD5CryptoServiceProvider mD5CryptoServiceProvider = HP.A();
            try {
                byte[] bytes = EP.A(mD5CryptoServiceProvider, FP.A(GP.A(), value));
                return DP.A(bytes);
            }
            finally {
                if (mD5CryptoServiceProvider != null) {
                    CP.A(mD5CryptoServiceProvider);
                }
            }
        }

        [DebuggerHidden]
        private string Encrypt(string value, string key) {
            TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = MP.A();
            MD5CryptoServiceProvider mD5CryptoServiceProvider = HP.A();
            try {
                LP.A(tripleDESCryptoServiceProvider, EP.A(mD5CryptoServiceProvider, FP.A(GP.A(), key)));
                KP.A(tripleDESCryptoServiceProvider, CipherMode.ECB);
                byte[] bytes = FP.A(GP.A(), value);
                return DP.A(IP.A(JP.A(tripleDESCryptoServiceProvider), bytes, 0, bytes.Length));
            }
            finally {
                if (mD5CryptoServiceProvider != null) {
                    CP.A(mD5CryptoServiceProvider);
                }
            }
        }

        [DebuggerHidden]
        private string Decrypt(string value, string key) {
            TripleDESCryptoServiceProvider tripleDESCryptoServiceProvider = MP.A();
            MD5CryptoServiceProvider mD5CryptoServiceProvider = HP.A();
            try {
                LP.A(tripleDESCryptoServiceProvider, EP.A(mD5CryptoServiceProvider, FP.A(GP.A(), key)));
                KP.A(tripleDESCryptoServiceProvider, CipherMode.ECB);
                byte[] _encrypted = PP.A(value);
                return NP.A(GP.A(), IP.A(OP.A(tripleDESCryptoServiceProvider), _encrypted, 0, _encrypted.Length));
            }
            finally {
                if (mD5CryptoServiceProvider != null) {
                    CP.A(mD5CryptoServiceProvider);
                }
            }
        }

        [DebuggerHidden]
        private bool Equal(string first, string second) {
            return (QP.A(first, second, StringComparison.OrdinalIgnoreCase) == 0);
        }

        [DebuggerHidden]
        private string GetKey(int index) {
            switch (index) {
                case 0:
                    return XN.A(187);

                case 1:
                    return XN.A(264);
            }
            throw RP.A(XN.A(341));
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string c_ {
            get {
                return XN.A(376);
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal int KeyIndex {
            get {
                return this.keyIndex;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        public override string LicenseKey {
            get {
                return this.licenseKey;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal DateTime IssueDate {
            get {
                return this.issueDate;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string d_ {
            get {
                return this.licensee;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string E {
            get {
                return this.licenseType;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string F {
            get {
                return this.productName;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        internal string G {
            get {
                return this.checksum;
            }
        }
    }
}
