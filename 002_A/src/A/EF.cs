using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace A
{
	/// <summary>
	/// A skin image decoded from PNG bytes. FB is a GDI bitmap of it, made on first use and freed
	/// by Dispose.
	/// </summary>
	internal sealed class EF : ICloneable, IDisposable
	{
		private Bitmap bitmap;
		private int flags;
		private IntPtr handle;

		public EF(byte[] data)
		{
			using (MemoryStream stream = new MemoryStream(data))
			using (Image image = Image.FromStream(stream))
			{
				this.flags = image.Flags;
				this.bitmap = new Bitmap(image);
			}
		}

		private EF(EF other)
		{
			this.flags = other.flags;
			this.bitmap = new Bitmap(other.bitmap);
		}

		/// <summary>
		/// The image has to be alpha blended.
		/// </summary>
		public bool AB
		{
			get { return this.HasPerPixelAlpha; }
		}

		public int CB
		{
			get { return this.bitmap.Width; }
		}

		public int DB
		{
			get { return this.bitmap.Height; }
		}

		public IntPtr FB
		{
			get
			{
				if (this.handle == IntPtr.Zero)
				{
					this.handle = this.bitmap.GetHbitmap(Color.FromArgb(0));
				}
				return this.handle;
			}
		}

		public bool HasPerPixelAlpha
		{
			get { return (this.flags & (int)ImageFlags.HasTranslucent) != 0; }
		}

		public bool HasTransColor
		{
			get { return (this.flags & (int)ImageFlags.HasAlpha) != 0 && !this.HasPerPixelAlpha; }
		}

		/// <summary>
		/// Rotates or flips the image in place.
		/// </summary>
		public void O(RotateFlipType type)
		{
			this.bitmap.RotateFlip(type);
			if (this.handle != IntPtr.Zero)
			{
				SE.C(this.handle);
				this.handle = IntPtr.Zero;
			}
		}

		/// <summary>
		/// A copy of the image; the caller disposes it.
		/// </summary>
		public Bitmap Q()
		{
			return new Bitmap(this.bitmap);
		}

		public object Clone()
		{
			return new EF(this);
		}

		public void Dispose()
		{
			if (this.handle != IntPtr.Zero)
			{
				SE.C(this.handle);
				this.handle = IntPtr.Zero;
			}
			if (this.bitmap != null)
			{
				this.bitmap.Dispose();
				this.bitmap = null;
			}
		}
	}
}
