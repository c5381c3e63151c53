/*
 * Helpers for native window work. A unpacks a DLL from the assembly's embedded resources into a
 * per-user folder picked by FK.Z and passes its path to MB.A. The other methods pick 32- or 64-bit
 * MB entry points by IntPtr.Size, pack and split 16-bit coordinate pairs, and convert between MB.g
 * and RD values. They also shift points and rectangles by the rectangle MB.qy fills for a window.
 * No method keeps state, so each call reads what it needs again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

namespace A {
	internal sealed class TJ {
		public static void A(string fileName, string subFolder) {
			// subFolder is appended straight after the fixed folder name under the local
			// application data folder, with no separator added here.
			string text = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\TelsaNex" + subFolder;
			string text2 = Path.GetFileNameWithoutExtension(fileName);
			// The folder and the resource suffix always match the same branch. Example: fileName
			// "core.dll" with FK.Z true looks for a resource ending in "corex64.dll" and writes it
			// to ...\x64\core.dll.
			if (FK.Z)
			{
				text2 += "x64.dll";
				text += "\\x64\\";
			}
			else
			{
				text2 += "x86.dll";
				text += "\\x86\\";
			}

			if (!Directory.Exists(text))
				Directory.CreateDirectory(text);

			// On disk the file keeps its plain name, and only the resource lookup uses the
			// suffixed name. If the file already exists it is reused and never rewritten, even
			// when the embedded copy differs.
			string path = text + fileName;
			if (!File.Exists(path))
			{
				if (!TJ.B(text2, path))
					throw new Exception(string.Format("Unable to load {0} resource", fileName));
			}

			// Runs both for a freshly written file and for one left from an earlier run. A zero
			// return from MB.A is treated as failure.
			if (MB.A(path, IntPtr.Zero, 0u) == IntPtr.Zero)
				throw new Exception(string.Format("Unable to load {0} library", fileName));
		}

		/// <summary>
		/// Every resource whose name ends with resourceSuffix, case ignored, is written to
		/// targetPath. FileMode.Create truncates, so when several match the last one written wins.
		/// Errors on any one resource are swallowed, and the result only says whether targetPath
		/// exists at the end, so an older file already there also counts as success.
		/// </summary>
		public static bool B(string resourceSuffix, string targetPath) {
			string[] manifestResourceNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
			for (int i = 0; i < manifestResourceNames.Length; i++)
			{
				if (manifestResourceNames[i].EndsWith(resourceSuffix, StringComparison.OrdinalIgnoreCase))
				{
					try
					{
						using (Stream manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(manifestResourceNames[i]))
						{
							byte[] array = new byte[manifestResourceStream.Length];
							manifestResourceStream.Read(array, 0, (int)manifestResourceStream.Length);
							using (FileStream fileStream = new FileStream(targetPath, FileMode.Create, FileAccess.Write))
							{
								fileStream.Write(array, 0, array.Length);
								fileStream.Flush();
							}
						}
						continue;
					}
					catch
					{
						continue;
					}
				}
			}

			return File.Exists(targetPath);
		}

		/// <summary>
		/// Pointer size picks the entry point: 8 bytes routes to MB.B, otherwise MB.A. D, E and F
		/// follow the same rule and narrow the result to int or uint.
		/// </summary>
		public static IntPtr C(IntPtr hWnd, int index) {
			IntPtr result;
			if (IntPtr.Size == 8)
				result = MB.B(hWnd, index);
			else
				result = MB.A(hWnd, index);

			return result;
		}

		public static int D(IntPtr hWnd, int index) {
			int result;
			if (IntPtr.Size == 8)
			{
				// The 64-bit value is cut to its low 32 bits. E does the same but returns them
				// unsigned.
				result = (int)MB.B(hWnd, index).ToInt64();
			}
			else
				result = new IntPtr(MB.A(hWnd, index)).ToInt32();

			return result;
		}

		public static uint E(IntPtr hWnd, int index) {
			uint result;
			if (IntPtr.Size == 8)
			{
				result = (uint)MB.B(hWnd, index).ToInt64();
			}
			else
				result = (uint)new IntPtr(MB.A(hWnd, index)).ToInt32();

			return result;
		}

		public static int F(IntPtr hWnd, int index) {
			int result;
			if (IntPtr.Size == 8)
				result = (int)MB.D(hWnd, index).ToInt64();
			else
				result = new IntPtr(MB.C(hWnd, index)).ToInt32();

			return result;
		}

		public static void G(IntPtr hWnd, int index, IntPtr value) {
			if (IntPtr.Size == 8)
				MB.B(hWnd, index, value);
			else
				MB.C(hWnd, index, value);
		}

		/// <summary>
		/// This int overload widens the value to IntPtr only on the 64-bit path.
		/// </summary>
		public static void G(IntPtr hWnd, int index, int value) {
			if (IntPtr.Size == 8)
				MB.B(hWnd, index, new IntPtr(value));
			else
				MB.B(hWnd, index, value);
		}

		/// <summary>
		/// On 64-bit only a function pointer is passed, so the caller must keep the delegate alive
		/// while the window may still call it.
		/// </summary>
		public static void G(IntPtr hWnd, int index, MB.a callback) {
			if (IntPtr.Size == 8)
				MB.B(hWnd, index, Marshal.GetFunctionPointerForDelegate(callback));
			else
				MB.B(hWnd, index, callback);
		}

		/// <summary>
		/// lParam is split into two signed 16-bit halves, the low word going to N and the high word
		/// to O. Example: 0xFFFF0010 gives N = 16 and O = -1, because the cast to short keeps the
		/// sign.
		/// </summary>
		public static SD H(IntPtr lParam) {
			return new SD((int)((short)(lParam.ToInt32() & 65535)), (int)((short)(lParam.ToInt32() >> 16)));
		}

		/// <summary>
		/// N goes into the low 16 bits and O into the high 16 bits, and bits of N above 16 are
		/// dropped by the mask. Example: N = 3, O = 5 gives 5 * 65536 + 3 = 327683.
		/// </summary>
		public static IntPtr I(SD point) {
			return new IntPtr((point.N & 65535) + ((point.O << 16) & 4294901760L));
		}

		public static IntPtr I(Size size) {
			return new IntPtr((size.Width & 65535) + ((size.Height << 16) & 4294901760L));
		}

		public static UIntPtr J(SD point) {
			return new UIntPtr((uint)((uint)(point.N & 65535) + (uint)((point.O << 16) & 4294901760L)));
		}

		public static IntPtr I(uint low, uint high) {
			return new IntPtr((long)((ulong)((low & 65535U) + ((high << 16) & 4294901760U))));
		}

		public static IntPtr I(int low, int high) {
			return new IntPtr((low & 65535) + ((high << 16) & 4294901760L));
		}

		/// <summary>
		/// K and L return the low and high 16-bit halves as signed values, the same split that H
		/// does.
		/// </summary>
		public static int K(IntPtr value) {
			return (int)((short)(value.ToInt32() & 65535));
		}

		public static int L(IntPtr value) {
			return (int)((short)(value.ToInt32() >> 16));
		}

		/// <summary>
		/// The four values are copied in the same order, and N below does the reverse.
		/// </summary>
		public static RD M(MB.g rect) {
			return new RD(rect.dj, rect.dk, rect.dl, rect.dm);
		}

		public static MB.g N(RD rect) {
			return new MB.g(rect.IB, rect.KB, rect.LB, rect.MB);
		}

		/// <summary>
		/// Sends message 297 with zero arguments and returns true when bit 1 of the reply is clear.
		/// P tests bit 2 the same way.
		/// </summary>
		public static bool O(IntPtr hWnd) {
			return (MB.A(hWnd, 297u, 0, 0) & 1) == 0;
		}

		public static bool P(IntPtr hWnd) {
			return (MB.A(hWnd, 297u, 0, 0) & 2) == 0;
		}

		/// <summary>
		/// MB.ri gives the text length. The buffer gets one extra slot for the terminator, and the
		/// string is cut back to num characters. A length of zero or less returns an empty string
		/// without calling MB.B.
		/// </summary>
		public static string Q(IntPtr hWnd) {
			string result = "";
			int num = MB.ri(hWnd);
			if (num > 0)
			{
				char[] array = new char[num + 1];
				MB.B(hWnd, array, (int)(num + 1));
				result = new string(array, 0, (int)num);
			}

			return result;
		}

		/// <summary>
		/// Every R overload subtracts dj and dk of the rectangle MB.qy fills for hWnd, and S adds
		/// them back. Example: with dj 100 and dk 50, point (130, 70) becomes (30, 20).
		/// </summary>
		public static void R(IntPtr hWnd, ref RD rect) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			rect.U(-windowRect.dj, -windowRect.dk);
		}

		/// <summary>
		/// Both corners move by the same offset, so the distances between them are unchanged.
		/// </summary>
		public static void R(IntPtr hWnd, ref MB.g rect) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			rect.dj -= windowRect.dj;
			rect.dk -= windowRect.dk;
			rect.dl -= windowRect.dj;
			rect.dm -= windowRect.dk;
		}

		public static SD R(IntPtr hWnd, SD point) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			return new SD(point.N - windowRect.dj, point.O - windowRect.dk);
		}

		public static SD R(IntPtr hWnd, MB.h point) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			return new SD(point.A - windowRect.dj, point.B - windowRect.dk);
		}

		/// <summary>
		/// Splits lParam the same way as H, then applies the same offset as the other overloads.
		/// </summary>
		public static SD R(IntPtr hWnd, IntPtr lParam) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			SD point = new SD((int)((short)(lParam.ToInt32() & 65535)), (int)((short)(lParam.ToInt32() >> 16)));
			return new SD(point.N - windowRect.dj, point.O - windowRect.dk);
		}

		public static SD S(IntPtr hWnd, SD point) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			return new SD(point.N + windowRect.dj, point.O + windowRect.dk);
		}

		public static RD S(IntPtr hWnd, RD rect) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			return new RD(rect.IB + windowRect.dj, rect.KB + windowRect.dk, rect.LB + windowRect.dj, rect.MB + windowRect.dk);
		}

		/// <summary>
		/// T and U copy the point into an MB.h, let MB.B or MB.A rewrite it in place, and return
		/// the result as an SD.
		/// </summary>
		public static SD T(IntPtr hWnd, SD point) {
			MB.h nativePoint = new MB.h(point.N, point.O);
			MB.B(hWnd, ref nativePoint);
			return new SD(nativePoint.A, nativePoint.B);
		}

		public static SD T(IntPtr hWnd, MB.h point) {
			MB.B(hWnd, ref point);
			return new SD(point.A, point.B);
		}

		public static SD U(IntPtr hWnd, SD point) {
			MB.h nativePoint = new MB.h(point.N, point.O);
			MB.A(hWnd, ref nativePoint);
			return new SD(nativePoint.A, nativePoint.B);
		}

		public static SD U(IntPtr hWnd, MB.h point) {
			MB.A(hWnd, ref point);
			return new SD(point.A, point.B);
		}

		public static RD V(IntPtr hWnd) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			return new RD(windowRect.dj, windowRect.dk, windowRect.dl, windowRect.dm);
		}

		/// <summary>
		/// Unlike V, only the differences dl - dj and dm - dk are kept, passed to RD's two-value
		/// constructor.
		/// </summary>
		public static RD W(IntPtr hWnd) {
			MB.g windowRect = default(MB.g);
			MB.qy(hWnd, ref windowRect);
			return new RD(windowRect.dl - windowRect.dj, windowRect.dm - windowRect.dk);
		}

		/// <summary>
		/// Starts like Y, then MB.A is called with IntPtr.Zero and 2 to rewrite clientRect in place
		/// before it is copied out.
		/// </summary>
		public static RD X(IntPtr hWnd) {
			MB.g clientRect = default(MB.g);
			MB.B(hWnd, ref clientRect);
			MB.A(hWnd, IntPtr.Zero, ref clientRect, 2);
			return new RD(clientRect.dj, clientRect.dk, clientRect.dl, clientRect.dm);
		}

		public static RD Y(IntPtr hWnd) {
			MB.g clientRect = default(MB.g);
			MB.B(hWnd, ref clientRect);
			return new RD(clientRect.dj, clientRect.dk, clientRect.dl, clientRect.dm);
		}
	}
}
