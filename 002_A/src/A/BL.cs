/*
 * Decides whether a component type is licensed, using either a key string passed in or values
 * under a per-user registry key. A(bool, ...) picks ValidateKey or ValidateRegistry, and each
 * builds an RK and checks it with A(type), B and C, reporting through YP.A or WP.A when
 * showMessages is set. A(string) gets the registry key from Registry.CurrentUser. sd and
 * SaveLicense each write one of the two stored values after passing the other value's name to
 * BQ.A.
 */
using System;
using System.Resources;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.Remoting;

namespace A {
	internal sealed class BL
	{

		/// <summary>
		/// A license whose key is null and whose Dispose does nothing.
		/// </summary>
		internal class NullLicense : System.ComponentModel.License
		{

			public override string LicenseKey {
				get {
					return null;
				}
			}

			public override void Dispose() {
			}
		}
		private const int ProviderVersion = 1;
		public BL() {
		}
		/// <summary>
		/// Only these two value names are read or written under the registry key.
		/// </summary>
		private static readonly string TrialValueName = XN.A(1682);
		private static readonly string LicenseValueName = XN.A(1691);
		[System.Diagnostics.DebuggerHidden]
		internal static System.ComponentModel.License A(bool useRegistry, System.Type type, object instance, bool showMessages, string keyOrPath, int version) {
			System.ComponentModel.License license = null;
			if (!useRegistry) {
				license = ValidateKey(type, instance, showMessages, keyOrPath, version);
			} else {
				license = ValidateRegistry(type, instance, showMessages, keyOrPath, version);
			}
			return license;
		}
		[System.Diagnostics.DebuggerHidden]
		internal static bool A(object license) {
			RK key = license as RK;
			if (key != null) {
				return key.B();
			}
			return false;
		}
		[System.Diagnostics.DebuggerHidden]
		internal static bool A(string licenseKey, int version) {
			RK key = new RK(licenseKey, version);
			try {
				return key.A();
			} finally {
				if (key != null) {
					CP.A(key);
				}
			}
		}
		[System.Diagnostics.DebuggerHidden]
		internal static bool B(object license) {
			RK key = license as RK;
			if (key != null) {
				return key.C();
			}
			return false;
		}
		[System.Diagnostics.DebuggerHidden]
		internal static bool A(object license, System.Type type) {
			RK key = license as RK;
			if (key != null) {
				return key.A(type);
			}
			return false;
		}
		[System.Diagnostics.DebuggerHidden]
		internal static bool A(System.Type type, string path, int version) {
			Microsoft.Win32.RegistryKey registryKey = A(path);
			try {
				RK key = null;
				try {
					if (registryKey != null) {
						if (TP.A(registryKey, LicenseValueName) != null) {
							key = new RK((string)TP.A(registryKey, LicenseValueName), version);
						} else {
							if (TP.A(registryKey, TrialValueName) != null) {
								string trialValue = (string)TP.A(registryKey, TrialValueName);
								if (UP.A(trialValue, XN.A(454))) {
									key = new RK((string)TP.A(registryKey, TrialValueName), version);
								}
							}
						}
						if (key != null) {
							if (key.A(type)) {
								if (!key.C()) {
									return true;
								}
							}
						}
					}
				} finally {
					if (key != null) {
						SP.A(key);
					}
				}
			} finally {
				if (registryKey != null) {
					CP.A(registryKey);
				}
			}
			return false;
		}
		[System.Diagnostics.DebuggerHidden]
		private static System.ComponentModel.License ValidateKey(System.Type type, object instance, bool showMessages, string licenseKey, int version) {
			if (licenseKey != null) {
				RK key = new RK(licenseKey, version);
				if (key.A(type)) {
					if (!key.C()) {
						if (key.A() && showMessages != false) {
							YP.A(XP.A(XN.A(469), SO.A(type)), XN.A(596));
						} else {
							if (key.B()) {
								if (showMessages) {
									YP.A(XP.A(XN.A(613), SO.A(type)), XN.A(596));
								}
							}
						}
						return key;
					}
					if (showMessages) {
						WP.A(XP.A(XN.A(738), SO.A(type)));
					}
				} else {
					if (showMessages) {
						WP.A(XP.A(XN.A(948), SO.A(type)));
					}
				}
			} else {
				if (showMessages) {
					WP.A(XP.A(XN.A(1126), SO.A(type)));
				}
			}
			return VP.A();
		}
		[System.Diagnostics.DebuggerHidden]
		private static System.ComponentModel.License ValidateRegistry(System.Type type, object instance, bool showMessages, string path, int version) {
			Microsoft.Win32.RegistryKey registryKey = A(path);
			try {
				RK key = null;
				if (registryKey != null) {
					if (TP.A(registryKey, LicenseValueName) != null) {
						key = new RK((string)TP.A(registryKey, LicenseValueName), version);
					} else {
						if (TP.A(registryKey, TrialValueName) != null) {
							string trialValue = (string)TP.A(registryKey, TrialValueName);
							if (KO.A(trialValue, XN.A(454))) {
								key = new RK(type, version);
								ZP.A(registryKey, TrialValueName, DO.A(key));
							}
							key = new RK((string)TP.A(registryKey, TrialValueName), version);
						}
					}
					if (key != null) {
						if (!key.A(type) && showMessages != false) {
							WP.A(XP.A(XN.A(948), SO.A(type)));
						} else {
							if (key.B()) {
								if (key.C()) {
									if (!key.A()) {
										if (showMessages) {
											WP.A(XP.A(XN.A(738), SO.A(type)));
										}
									}
								}
							}
						}
					} else {
						if (showMessages) {
							WP.A(XP.A(XN.A(1310), SO.A(type)));
						}
					}
				} else {
					if (showMessages) {
						WP.A(XP.A(XN.A(1492), SO.A(type)));
					}
				}
				return key;
			} finally {
				if (registryKey != null) {
					CP.A(registryKey);
				}
			}
		}
		[System.Diagnostics.DebuggerHidden]
		internal static System.ComponentModel.License sd(System.Type type, string path, int version) {
			RK key = new RK(type, version);
			Microsoft.Win32.RegistryKey registryKey = A(path);
			try {
				if (registryKey != null) {
					BQ.A(registryKey, LicenseValueName, false);
					ZP.A(registryKey, TrialValueName, DO.A(key));
					AQ.A(registryKey);
				}
			} finally {
				if (registryKey != null) {
					CP.A(registryKey);
				}
			}
			return key;
		}
		[System.Diagnostics.DebuggerHidden]
		private static bool SaveLicense(RK license, string path) {
			Microsoft.Win32.RegistryKey registryKey = A(path);
			try {
				if (registryKey != null) {
					BQ.A(registryKey, TrialValueName, false);
					ZP.A(registryKey, LicenseValueName, DO.A(license));
					AQ.A(registryKey);
					return true;
				}
			} finally {
				if (registryKey != null) {
					CP.A(registryKey);
				}
			}
			return false;
		}
		[System.Diagnostics.DebuggerHidden]
		internal static Microsoft.Win32.RegistryKey A(string path) {
			Microsoft.Win32.RegistryKey registryKey = null;
			// When DQ.A gives null, CQ.A supplies the key and the trial value is seeded with
			// XN.A(454).
			registryKey = DQ.A(Microsoft.Win32.Registry.CurrentUser, path, true);
			if (registryKey == null) {
				registryKey = CQ.A(Microsoft.Win32.Registry.CurrentUser, path);
				ZP.A(registryKey, TrialValueName, XN.A(454));
			}
			return registryKey;
		}
	}
}
