/*
 * Reads the OS version once in the static constructor and answers platform and version questions
 * from the stored platform id, major and minor numbers. Two flags, from MB.L and an out call to
 * MB.A, are read only on platform 2 from version 5.1 up, the second only at major 6, and both are
 * read again on every UserPreferenceChanging event. Pointer size decides Y and Z.
 */
using System;
using Microsoft.Win32;

namespace A
{
	sealed class FK
	{
		private const int PlatformWin32s = 0;
		private const int PlatformWindows = 1;
		private const int PlatformNT = 2;
		private static int platformId;
		private static int majorVersion;
		private static int minorVersion;
		private static bool compositionEnabled;
		private static bool extendedThemeFlag;

		static FK()
		{
			MB.r versionInfo;
			versionInfo = default(MB.r);
			// The struct's A field is set to its own marshalled size before MB.A fills it.
			versionInfo.A = System.Runtime.InteropServices.Marshal.SizeOf(typeof(MB.r));
			MB.A(ref versionInfo);
			SystemEvents.UserPreferenceChanging += OnUserPreferenceChanging;
			platformId = versionInfo.E;
			majorVersion = versionInfo.B;
			minorVersion = versionInfo.C;
			// 2 is the PlatformNT value; for example 6.1 passes both checks and reads both flags,
			// while 5.1 reads only compositionEnabled.
			if (platformId == 2)
			{
				if (majorVersion > 5 || majorVersion == 5 && minorVersion >= 1)
				{
					compositionEnabled = MB.L();
					if (majorVersion == 6 && minorVersion >= 0)
					{
						MB.A(out extendedThemeFlag);
					}
				}
			}
		}

		public FK()
		{
		}

		/// <summary>
		/// Repeats the constructor's flag reads so W and X follow preference changes; the version
		/// fields never change.
		/// </summary>
		private static void OnUserPreferenceChanging(object sender, UserPreferenceChangingEventArgs e)
		{
			if (platformId == 2)
			{
				if (majorVersion > 5 || majorVersion == 5 && minorVersion >= 1)
				{
					compositionEnabled = MB.L();
					if (majorVersion == 6 && minorVersion >= 0)
					{
						MB.A(out extendedThemeFlag);
					}
				}
			}
		}
		/// <summary>
		/// J to M test platform 1 and N to V platform 2 with exact or minimum versions; Q matches
		/// 5.1 and every later major version, V any major of 5 or higher.
		/// </summary>
		public static bool J
		{
			get
			{
				return platformId == 1;
			}
		}

		public static bool K
		{
			get
			{
				return platformId == 1 && majorVersion == 4 && minorVersion == 0;
			}
		}

		public static bool L
		{
			get
			{
				return platformId == 1 && majorVersion == 4 && minorVersion == 10;
			}
		}

		public static bool M
		{
			get
			{
				return platformId == 1 && majorVersion == 4 && minorVersion == 90;
			}
		}

		public static bool N
		{
			get
			{
				return platformId == 2 && majorVersion == 4 && minorVersion == 0;
			}
		}

		public static bool O
		{
			get
			{
				return platformId == 2 && majorVersion == 5 && minorVersion == 0;
			}
		}

		public static bool P
		{
			get
			{
				return platformId == 2 && majorVersion == 5 && minorVersion >= 1;
			}
		}

		public static bool Q
		{
			get
			{
				return platformId == 2 && (majorVersion > 5 || majorVersion == 5 && minorVersion >= 1);
			}
		}

		public static bool R
		{
			get
			{
				return platformId == 2 && majorVersion == 5 && minorVersion == 2;
			}
		}

		public static bool S
		{
			get
			{
				return platformId == 2 && majorVersion == 6 && minorVersion >= 0;
			}
		}

		public static bool T
		{
			get
			{
				return platformId == 2 && majorVersion == 6 && minorVersion == 0;
			}
		}

		public static bool U
		{
			get
			{
				return platformId == 2 && majorVersion == 6 && minorVersion >= 1;
			}
		}

		public static bool V
		{
			get
			{
				return platformId == 2 && majorVersion >= 5;
			}
		}

		public static bool W
		{
			get
			{
				return compositionEnabled;
			}
		}

		public static bool X
		{
			get
			{
				return extendedThemeFlag;
			}
		}

		/// <summary>
		/// Y is true for 4-byte pointers, a 32-bit process, and Z for anything larger.
		/// </summary>
		public static bool Y
		{
			get
			{
				return IntPtr.Size <= 4;
			}
		}

		public static bool Z
		{
			get
			{
				return IntPtr.Size > 4;
			}
		}

		public static int AB
		{
			get
			{
				return platformId;
			}
		}

		public static int BB
		{
			get
			{
				return majorVersion;
			}
		}

		public static int CB
		{
			get
			{
				return minorVersion;
			}
		}
	}
}
