/*
 * Creates, exposes and tears down an EK skin context for the calling thread. E builds it under a
 * shared lock the first time a thread asks, and marks that thread in a named data slot so creation
 * is attempted only once there. F disposes it on request, and the domain, process and thread exit
 * handlers release it otherwise. The context and owner id fields are thread-static while the lock
 * object is shared, so each thread sees its own context.
 */
using System;
using System.Runtime.ConstrainedExecution;
using System.Threading;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	internal sealed class BG
	{
		static BG()
		{
			BG.syncRoot = new object();
			if (FK.Q)
			{
				JK.A();
			}
			AppDomain.CurrentDomain.DomainUnload += BG.OnProcessExit;
			AppDomain.CurrentDomain.ProcessExit += BG.OnProcessExit;
			Application.ThreadExit += BG.OnThreadExit;
		}

		public BG()
		{
		}

		public static EK E(SkinMode mode)
		{
			object obj = BG.syncRoot;
			lock (obj)
			{
				if (BG.context == null)
				{
					// The slot marks threads that have already tried; a failed creation leaves the
					// marker set, so later calls on that thread return null without retrying.
					LocalDataStoreSlot namedDataSlot = Thread.GetNamedDataSlot("TelsaNex");
					object data = Thread.GetData(namedDataSlot);
					if (data == null)
					{
						Thread.SetData(namedDataSlot, BG.SlotMarker);
						BG.ownerThreadId = Thread.CurrentThread.ManagedThreadId;
						try
						{
							// Platform and constructor failures are shown in a message box rather
							// than thrown, so callers must handle a null result.
							if (!FK.V)
							{
								throw new PlatformNotSupportedException("OSSkin.Net does not support the current platform.");
							}
							BG.context = new EK(mode);
						}
						catch (PlatformNotSupportedException ex)
						{
							MessageBox.Show(ex.Message, "TelsaNex");
						}
						catch (Exception ex)
						{
							MessageBox.Show(string.Format("Unable to create a skin context, ({0})", ex.Message), "TelsaNex");
						}
					}
				}
			}
			return BG.context;
		}

		public static void F()
		{
			object obj = BG.syncRoot;
			lock (obj)
			{
				if (BG.context != null)
				{
					LocalDataStoreSlot namedDataSlot = Thread.GetNamedDataSlot("TelsaNex");
					Thread.SetData(namedDataSlot, null);
					BG.ownerThreadId = 0;
					// Explicit teardown passes true to SC, while the exit handlers pass false.
					BG.context.SC(true);
					BG.context = null;
				}
			}
		}

		[PrePrepareMethod]
		private static void OnProcessExit(object sender, EventArgs e)
		{
			object obj = BG.syncRoot;
			lock (obj)
			{
				if (BG.context != null)
				{
					BG.context.SC(false);
					BG.context = null;
				}
			}
		}

		[PrePrepareMethod]
		private static void OnThreadExit(object sender, EventArgs e)
		{
			object obj = BG.syncRoot;
			lock (obj)
			{
				// Only the thread recorded as owner releases the context when it exits.
				if (BG.context != null && Thread.CurrentThread != null && Thread.CurrentThread.ManagedThreadId == BG.ownerThreadId)
				{
					BG.context.SC(false);
					BG.context = null;
				}
			}
		}

		public static bool I
		{
			get
			{
				LocalDataStoreSlot namedDataSlot = Thread.GetNamedDataSlot("TelsaNex");
				object data = Thread.GetData(namedDataSlot);
				// True once this thread has run E, whether or not creation succeeded.
				return data != null && (int)data != 0;
			}
		}

		public static EK J
		{
			get
			{
				return BG.context;
			}
		}

		private const int SlotMarker = 932365565;

		[ThreadStatic]
		private static EK context;

		[ThreadStatic]
		private static int ownerThreadId;

		private static readonly object syncRoot;
	}
}
