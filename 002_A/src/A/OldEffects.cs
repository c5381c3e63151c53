using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using TelsaNex.OSSkin;

namespace A
{
	/// <summary>
	/// Owns a native solid brush handle created from the OC color value. Dispose releases it once;
	/// the finalizer releases it only when Dispose was never called.
	/// </summary>
	internal sealed class VD : IDisposable, ICloneable
	{												// this class represents a solid brush resource
		private IntPtr handle;				// the brush handle
		private OC solid;			// the original color
		private bool released;					// true if resources were released

		/// <summary>
		/// Clones create their own native brush so each instance can be released independently.
		/// </summary>
		private VD(VD other)
		{
			solid = other.solid;
			handle = SE.F(0, 1, solid.Z);
		}

		public VD(OC color)
		{
			solid = color;
			handle = SE.F(0, 1, color.Z);
		}

		public VD(Color color)
		{
			solid = new OC(color);
			handle = SE.F(0, 1, solid.Z);
		}

		public VD(int colorValue)
		{
			solid = new OC(colorValue);
			handle = SE.F(0, 1, colorValue);
		}

		~VD()
		{
			GuardedRelease(false);
		}

		public void Dispose()
		{
			GuardedRelease(true);
			System.GC.SuppressFinalize(this);
		}

		internal void GuardedRelease(bool disposing)
		{
			// The finalizer path leaves the fields unchanged because the object is being collected
			// anyway.
			if(!disposing)
			{
				if(handle != IntPtr.Zero)
				{
					SE.C(handle);
					return;
				}
			}
			else if(!released)
			{
				// The handle is checked before release and then cleared, so calling Dispose again
				// is a no-op.
				if (handle != IntPtr.Zero)
				{
					SE.C(handle);
				}

				handle = IntPtr.Zero;
				released = true;
			}
		}

		public object Clone()
		{
			return new VD(this);
		}

		public bool Released
		{
			get
			{
				return released;
			}
		}

		public OC Solid
		{
			get
			{
				return solid;
			}
		}

		public IntPtr Handle
		{
			get
			{
				return handle;
			}
		}

	}												// brush resource class
}													// end of namespace A

namespace A
{
	/// <summary>
	/// Owns a native pen handle, built from a color or from an image; the image form stores OC.N as
	/// its color.
	/// </summary>
	internal sealed class WD : IDisposable, ICloneable
	{												// this class represents a pen resource
		private IntPtr handle;				// the pen handle
		private OC penColor;			// the solid color
		private bool released;					// true if the resources were released
		private EF sourceImage;					// the image the pen was built from, if any

		// the copy constructor
		private WD(WD other)
		{
			penColor = other.penColor;
			sourceImage = other.sourceImage;
			if(sourceImage != null)
				handle = SE.F(sourceImage.FB);
			else
				handle = SE.G(penColor.Z);
		}

		public WD(OC solid)
		{
			penColor = solid;
			handle = SE.G(solid.Z);
		}

		public WD(Color color)
		{
			penColor = new OC(color);
			handle = SE.G(penColor.Z);
		}

		public WD(int colorValue)
		{
			penColor = new OC(colorValue);
			handle = SE.G(colorValue);
		}

		public WD(EF image)
		{
			penColor = OC.N;
			sourceImage = image;
			handle = SE.F(image.FB);
		}

		/// <summary>
		/// Shared static instance; it is never disposed here, so callers must not dispose it.
		/// </summary>
		public static WD D = new WD(OC.R);

		~WD()
		{
			GuardedRelease(false);
		}

		public object Clone()
		{
			return new WD(this);
		}

		public void Dispose()
		{
			GuardedRelease(true);
			System.GC.SuppressFinalize(this);
		}

		internal void GuardedRelease(bool disposing)
		{
			if(!disposing)
			{
				if(handle != IntPtr.Zero)
				{
					SE.C(handle);
					return;
				}
			}
			else if(!released)
			{
				// Unlike VD, the handle is released without a zero check; the released flag still
				// guards against a second call.
				SE.C(handle);
				handle = IntPtr.Zero;
				released = true;
			}
		}

		public bool Released
		{
			get
			{
				return released;
			}
		}

		public OC Color
		{
			get
			{
				return penColor;
			}
		}

		public IntPtr Handle
		{
			get
			{
				return handle;
			}
		}

		public IntPtr H
		{
			get
			{
				return handle;
			}
		}

		public OC G
		{
			get
			{
				return penColor;
			}
		}
	}												// end of the class definition
}													// end of the namespace definition

namespace A
{
	internal sealed class YD
	{
		internal enum XD
		{
			A,
			B,
			C,
			D,
			E,
			F
		}

		// performs generic background rendering for a part / state
		public static void H(UD graphics, PC part, RD bounds, int state)
		{
			// border background color / image
			if(part.YI == TelsaNex.VisualStyles.BkgrdType.ImageFile && part.PF != 0)
			{
				// make sure that the state index is in range
				if(state >= part.PF)
				{
					// An out of range state falls back to the first state image instead of reading
					// past the strip.
					state = 0;
				}

				// get the target image to paint
				EF image = part.SG;

				if(image == null)
				{
					if(part.TG != null) image = part.TG;
				}


				// empty image?
				if(image == null)
				{
					// just to fill the client area with a solid color
					graphics.KB(bounds, OC.P);
					return;
				}


				// calculate the source rectangle
				RD source;
				int stateWidth, stateHeight;

				// get the visible size of the part based on state to be rendered
				// includes state count as well

				// horizontal layout
				if (part.IJ == TelsaNex.VisualStyles.ImageLayout.Horizontal)
				{
					// The image is a strip of PF equal frames. Example: a 120 pixel wide strip
					// with 4 states gives 30 pixel frames, and state 2 starts at x 60.
					stateWidth = image.CB / part.PF;
					source = new RD(new SD(stateWidth * state, 0), stateWidth, image.DB);
				}
				// vertical layout
				else
				{
					stateHeight = image.DB / part.PF;
					source = new RD(new SD(0, stateHeight * state), image.CB, stateHeight);
				}

				TelsaNex.VisualStyles.SizingType sizing = part.BJ;

				// size of image greater than the client ?
				if(sizing == TelsaNex.VisualStyles.SizingType.TrueSize)
				{
					// A true size image that overflows the client is stretched instead, unless TH
					// reports J.
					if(source.TB > bounds.TB || source.UB > bounds.UB)
					{
						if(!part.TH.J())
							sizing = TelsaNex.VisualStyles.SizingType.Stretch;
					}
				}

				// make a decision on background fill (Stretch, Tile or Center)
				if(sizing == TelsaNex.VisualStyles.SizingType.Stretch)
				{
					// blend?
					if(image.AB)
					{
						// draw the image stretched over the background
						graphics.WB(image, bounds, source, part.TH, 255, part.EF);
					}
					else
					{
						// get the transparent color property
						OC transparent = part.JI;

						// no transparent color used
						if(transparent.X)
						{
							// draw the image stretched over the background
							graphics.WB(image, bounds, source, part.TH, part.EF);
						}
						else
						{
							// draw the image stretched over the background
							graphics.WB(image, bounds, source, part.TH, part.JI, part.EF);
						}
					}

					return;
				}

				if(sizing == TelsaNex.VisualStyles.SizingType.Tile)
				{
					// blend?
					if(image.AB)
					{
						// draw the image tiled over the background
						graphics.XB(image, bounds, source, part.TH, 255, part.EF);
					}
					else
					{
						// get the transparent color property
						OC transparent = part.JI;

						// no transparent color used
						if(transparent.X)
						{
							// draw the image tiled over the background
							graphics.XB(image, bounds, source, part.TH, part.EF);
						}
						else
						{
							// draw the image tiled over the background
							graphics.XB(image, bounds, source, part.TH, part.JI, part.EF);
						}
					}

					return;
				}

				if(sizing == TelsaNex.VisualStyles.SizingType.TrueSize)
				{
					// blend?
					if(image.AB)
					{
						// draw the image with centeralignment over the background
						graphics.VB(image, bounds, source, ContentAlignment.MiddleCenter, 255);
					}
					else
					{
						// get the transparent color property
						OC transparent = part.JI;

						// no transparent color used
						if(transparent.X)
						{
							// draw the image with centeralignment over the background
							graphics.VB(image, bounds, source, ContentAlignment.MiddleCenter);
						}
						else
						{
							// draw the image with centeralignment over the background
							graphics.VB(image, bounds, source, ContentAlignment.MiddleCenter, part.JI);
						}
					}

					return;
				}

				return;
			}
			else if(part.YI == TelsaNex.VisualStyles.BkgrdType.BorderFill)
			{
				// color of the fill
				OC fill = part.YH;

				// use the stored original property value for state 1
				if(state == 1)
				{
					// For state 1, DI overrides the normal fill when it is set.
					if(!part.DI.X)
						fill = part.DI;
				}

				// no color?
				if(fill.X)
				{
					// fall back to the theme value
					fill = part.ZE.YH;

					// to be on the safe side, if this fails,
					// make up a new pure colored value
					if(fill.X)
						fill = OC.P;
				}

				// draw a solid rectangle of the fill color
				if(!part.CF || OC.U(part.JI, fill))
				{
					graphics.KB(bounds, fill);
				}

				// border color
				OC border = part.XH;

				if(border.X)
				{
					border = part.ZE.XH;
					if(border.X)
					{
						border = EL.J;
					}
				}

				int borderSize = part.RF;

				// A border size of 0 defers to the ZE value; after that only sizes of 1 or more
				// draw a border.
				if(borderSize == 0)
					borderSize = part.ZE.RF;

				// draw the border only when the border size is greater than 0
				if(borderSize == 1)
				{
					// trivial border, draw single rectangle
					graphics.GB(bounds, border);
				}
				else if(borderSize > 1)
				{
					graphics.GB(bounds, borderSize, border);
				}
			}
		}

		public static void H	(UD graphics, PC part, RD bounds, ContentAlignment alignment, int state)
		{
			// border background color / image
			if(part.YI == TelsaNex.VisualStyles.BkgrdType.ImageFile && part.PF != 0)
			{
				// make sure that the state index is in range
				if(state >= part.PF)
				{
					state = 0;
				}

				// get the target image to paint
				EF image = part.SG;

				if(image == null)
				{
					if(part.TG != null) image = part.TG;
				}

				// empty image?
				if(image == null)
				{
					// just to fill the client area with a solid color
					graphics.KB(bounds, OC.P);
					return;
				}


				// calculate the source rectangle
				RD source;
				int stateWidth, stateHeight;

				// get the visible size of the part based on state to be rendered
				// includes state count as well

				// horizontal layout
				if (part.IJ == TelsaNex.VisualStyles.ImageLayout.Horizontal)
				{
					stateWidth = image.CB / part.PF;
					source = new RD(new SD(stateWidth * state, 0), stateWidth, image.DB);
				}
				// vertical layout
				else
				{
					stateHeight = image.DB / part.PF;
					source = new RD(new SD(0, stateHeight * state), image.CB, stateHeight);
				}

				// only true size images are drawn aligned
				if(part.BJ == TelsaNex.VisualStyles.SizingType.TrueSize)
				{
					// blend?
					if(image.AB)
					{
						// draw the image with the given alignment over the background
						graphics.VB(image, bounds, source, alignment, 255);
					}
					else
					{
						// get the transparent color property
						OC transparent = part.JI;

						// no transparent color used
						if(transparent.X)
						{
							// draw the image with the given alignment over the background
							graphics.VB(image, bounds, source, alignment);
						}
						else
						{
							// draw the image with the given alignment over the background
							graphics.VB(image, bounds, source, alignment, part.JI);
						}
					}

					return;
				}

				return;
			}
			else if(part.YI == TelsaNex.VisualStyles.BkgrdType.BorderFill)
			{
				// color of the fill
				OC fill = part.YH;

				// use the stored original property value for state 1
				if(state == 1)
				{
					if(!part.DI.X)
						fill = part.DI;
				}

				// no color?
				if(fill.X)
				{
					// fall back to the theme value
					fill = part.ZE.YH;

					// to be on the safe side, if this fails,
					// make up a new pure colored value
					if(fill.X)
						fill = OC.P;
				}

				// draw a solid rectangle of the fill color
				graphics.KB(bounds, fill);


				// border color
				OC border = part.XH;

				if(border.X)
				{
					border = part.ZE.XH;
					if(border.X)
					{
						border = EL.J;
					}
				}

				int borderSize = part.RF;

				if(borderSize == 0)
					borderSize = part.ZE.RF;

				// draw the border only when the border size is greater than 0
				if(borderSize == 1)
				{
					// trivial border, draw single rectangle
					graphics.GB(bounds, border);
				}
				else if(borderSize > 1)
				{
					graphics.GB(bounds, borderSize, border);
				}
			}
		}

		/// <summary>
		/// Same border handling as H, but the fill color comes from the caller; parts without a
		/// BorderFill background get the plain OC.P fill.
		/// </summary>
		public static void I(UD graphics, PC part, RD bounds, OC fill, int state)
		{
			if(part.YI == TelsaNex.VisualStyles.BkgrdType.BorderFill)
			{
				// draw a solid rectangle of the given color
				graphics.KB(bounds, fill);


				// border color
				OC border = part.XH;

				if(border.X)
				{
					border = part.ZE.XH;
					if(border.X)
					{
						border = EL.J;
					}
				}

				int borderSize = part.RF;

				if(borderSize == 0)
					borderSize = part.ZE.RF;

				// draw the border only when the border size is greater than 0
				if(borderSize == 1)
				{
					// trivial border, draw single rectangle
					graphics.GB(bounds, border);
				}
				else if(borderSize > 1)
				{
					graphics.GB(bounds, borderSize, border);
				}
			}
			else
			{
				// fill the client area with a solid color
				graphics.KB(bounds, OC.P);
			}
		}

		// draws the glyph bitmap centered in the client rectangle passed in
		public static void J(UD graphics, PC part, RD bounds, int state)
		{
			RD client = bounds;
			client.Q(part.UH);

			// get the width or height of the client, whichever is greater
			int extent = System.Math.Max(client.TB, client.UB);

			// if width and height differ too much, use the smaller size
			if( System.Math.Abs(client.TB - client.UB) > 6)
			{
				extent = System.Math.Min(client.TB, client.UB);
			}

			// the target image
			EF image = part.ZG;

			// if the custom image does not exist, try the fallback sizes
			if(image == null && part.KJ == TelsaNex.VisualStyles.ImageSelectType.Size && part.TG != null)
			{
				// lets take the default size
				image = part.TG;

				// refine the default size selection with the next larger sizes
				if(extent > System.Math.Max(image.CB, image.DB) / part.PF && part.UG != null)
				{
					image = part.UG;

					if(extent > System.Math.Max(image.CB, image.DB) / part.PF && part.VG != null)
					{
						image = part.VG;

						if(extent > System.Math.Max(image.CB, image.DB) / part.PF)
						{
							if(part.WG != null)
							{
								image = part.WG;

								if(extent > System.Math.Max(image.CB, image.DB) / part.PF)
								{
									if(part.XG != null)
									{
										image = part.XG;

										// the largest size fits, fall back to the lower level size
										if(extent <= System.Math.Max(image.CB, image.DB) / part.PF)
										{
											image = part.WG;
										}
									}
								}
								else
								{
									image = part.VG;
								}
							}
						}
						else
						{
							image = part.UG;
						}
					}
				}
			}

			// make sure that the state index is in range
			if (state >= part.PF)
			{
				state = 0;
			}

			// it is time to render the glyph
			if(image != null)
			{
				// the source rect
				RD source;

				// horizontal layout
				if (part.IJ == TelsaNex.VisualStyles.ImageLayout.Horizontal)
				{
					int stateWidth = image.CB / part.PF;
					source = new RD(new SD(stateWidth * state, 0), stateWidth, image.DB);
				}
				// vertical layout
				else
				{
					int stateHeight = image.DB / part.PF;
					source = new RD(new SD(0, stateHeight * state), image.CB, stateHeight);
				}


				// a dual mode glyph larger than the client is drawn into a centered square
				if(part.OF)
				{
					// Overflow beyond the 2 pixel slack draws the glyph into a centered square
					// sized to the shorter client side.
					if(source.TB > (client.TB + 2) || source.UB > (client.UB + 2) )
					{
						// temp target client area
						RD target = new RD(System.Math.Min(client.TB, client.UB));
						target.GB(client, ContentAlignment.MiddleCenter);

						// blend?
						if(image.AB)
						{
							graphics.WB(image, target, source, 255);
						}
						else
						{
							// get the transparent color property
							OC transparent = part.UI;

							// no transparent color used
							if(transparent.X)
							{
								graphics.WB(image, target, source);
							}
							else
							{
								graphics.WB(image, target, source, part.UI);
							}
						}

						// done
						return;
					}
				}

				// blend?
				if(image.AB)
				{
					// draw the image with centeralignment over the background
					graphics.VB(image, client, source, ContentAlignment.MiddleCenter, 255);
				}
				else
				{
					// no transparent color used
					if(part.UI.X)
					{
						// draw the image with centeralignment over the background
						graphics.VB(image, client, source, ContentAlignment.MiddleCenter);
					}
					else
					{
						// draw the image with centeralignment over the background
						graphics.VB(image, client, source, ContentAlignment.MiddleCenter, part.UI);
					}
				}
			}
		}

		// rendering of edit box
		public static void K(UD graphics, PC part, RD bounds, int state)
		{
			// border background color / image
			if(part.YI == TelsaNex.VisualStyles.BkgrdType.ImageFile && part.PF != 0)
			{
				// make sure that the state index is in range
				if(state >= part.PF)
				{
					state = 0;
				}

				// get the target image to paint
				EF image = part.SG;

				if(image == null)
				{
					if(part.TG != null) image = part.TG;
				}


				// empty image?
				if(image == null)
				{
					// just to fill the client area with a solid color
					graphics.KB(bounds, OC.P);
					return;
				}


				// calculate the source rectangle
				RD source;
				int stateWidth, stateHeight;

				// get the visible size of the part based on state to be rendered
				// includes state count as well

				// check for the horizontal layout
				if (part.IJ == TelsaNex.VisualStyles.ImageLayout.Horizontal)
				{
					stateWidth = image.CB / part.PF;
					source = new RD(new SD(stateWidth * state, 0), stateWidth, image.DB);
				}
				else // else it is tied with the vertical layout
				{
					stateHeight = image.DB / part.PF;
					source = new RD(new SD(0, stateHeight * state), image.CB, stateHeight);
				}

				TelsaNex.VisualStyles.SizingType sizing = part.BJ;

				// make a decision on background fill (Stretch, Tile or Center)
				if(sizing == TelsaNex.VisualStyles.SizingType.Stretch)
				{
					// blend?
					if(image.AB)
					{
						// fill the client with the null pen
						graphics.KB(bounds, WD.D);

						// draw the image stretched over the background
						graphics.WB(image, bounds, source, part.TH, 255, part.EF);
					}
					else
					{
						// draw the image stretched over the background
						graphics.WB(image, bounds, source, part.TH, part.EF);
					}

					return;

				}
				else if(sizing == TelsaNex.VisualStyles.SizingType.Tile)
				{
					// blend?
					if(image.AB)
					{
						// fill the client with the null pen
						graphics.KB(bounds, WD.D);

						// draw the image tiled over the background
						graphics.XB(image, bounds, source, part.TH, 255, part.EF);
					}
					else
					{
						// draw the image tiled over the background
						graphics.XB(image, bounds, source, part.TH, part.EF);
					}

					return;
				}
				else if(sizing == TelsaNex.VisualStyles.SizingType.TrueSize)
				{
					// blend?
					if(image.AB)
					{
						// fill the client with the null pen
						graphics.KB(bounds, WD.D);

						// draw the image with centeralignment over the background
						graphics.VB(image, bounds, source, ContentAlignment.MiddleCenter, 255);
					}
					else
					{
						// draw the image with centeralignment over the background
						graphics.VB(image, bounds, source, ContentAlignment.MiddleCenter);
					}

					return;
				}

				return;
			}
			else
				H(graphics, part, bounds, state);
		}

		// text rendering with an optional drop shadow
		public static void L(UD graphics, PC part, RD bounds, AG font, string text, uint format, bool shadow, OC color, OC fallbackColor)
		{
			// The font falls back in turn to the part, then ZE, then AG.L; the color falls back to
			// the part, then ZE, then the caller's fallback, then EL.V.
			if(font == null)
			{
				// try getting the font from this part
				font = part.RG;

				if(font == null)
				{
					// try from its state
					font = part.ZE.RG;

					// fall back to the default font
					if(font == null)
					{
						font = AG.L;
					}
				}
			}

			// text color
			if(color.X)
			{
				// get the custom text fore color from the part
				color = part.ZH;
				if(color.X)
				{
					// get the custom text fore color from the state
					color = part.ZE.ZH;
					if(color.X)
					{
						// fall back to the color specified on call
						color = fallbackColor;
						if(color.X)
						{
							// then fall back to the system default
							color = EL.V;
						}
					}
				}
			}


			// working client
			RD client = bounds;
			client.Q(part.UH);


			// draw drop shadow
			if(shadow)
			{
				// only if the local shadow type is valid else go for the theme values
				if(part.HJ != TelsaNex.VisualStyles.TextShadowType.Undefined && part.HJ != TelsaNex.VisualStyles.TextShadowType.None)
				{
					// get the shadow offsets
					SD offset = part.LH;
					// The shadow is drawn at the offset first, then the rect is restored so the
					// main text draws on top at its original place.
					client.IB += offset.N;
					client.KB += offset.O;
					graphics.PB(text, client, font, part.SI, format);
					client.IB -= offset.N;
					client.KB -= offset.O;
				}
				else if(part.ZE.HJ != TelsaNex.VisualStyles.TextShadowType.Undefined && part.ZE.HJ != TelsaNex.VisualStyles.TextShadowType.None)
				{
					// get the shadow offsets
					SD offset = part.ZE.LH;
					client.IB += offset.N;
					client.KB += offset.O;
					graphics.PB(text, client, font, part.ZE.SI, format);
					client.IB -= offset.N;
					client.KB -= offset.O;
				}
			}

			graphics.PB(text, client, font, color, format);
		}

		// text rendering with an optional drop shadow
		public static void L	(UD graphics, PC part, RD bounds, AG font, string text, uint format, bool shadow, OC color)
		{
			// working client
			RD client = bounds;
			client.Q(part.UH);


			// draw drop shadow
			if(shadow)
			{
				// only if the local shadow type is valid else go for the theme values
				if(part.HJ != TelsaNex.VisualStyles.TextShadowType.Undefined && part.HJ != TelsaNex.VisualStyles.TextShadowType.None)
				{
					// get the shadow offsets
					SD offset = part.LH;
					client.IB += offset.N;
					client.KB += offset.O;
					graphics.PB(text, client, font, part.SI, format);
					client.IB -= offset.N;
					client.KB -= offset.O;
				}
				else if(part.ZE.HJ != TelsaNex.VisualStyles.TextShadowType.Undefined && part.ZE.HJ != TelsaNex.VisualStyles.TextShadowType.None)
				{
					// get the shadow offsets
					SD offset = part.ZE.LH;
					client.IB += offset.N;
					client.KB += offset.O;
					graphics.PB(text, client, font, part.ZE.SI, format);
					client.IB -= offset.N;
					client.KB -= offset.O;
				}
			}

			graphics.PB(text, client, font, color, format);
		}

		// draws tracking lines over the theme
		public static void M(UD graphics, WD pen, PC part, RD bounds)
		{
			// tracking lines are only drawn over image backgrounds
			if(part.YI != TelsaNex.VisualStyles.BkgrdType.ImageFile) return;


			// the line thickness
			OJ thickness = new OJ(2);


			// north side line
			graphics.KB(new RD(bounds.IB, bounds.KB, bounds.LB, bounds.KB + thickness.L), pen);

			// west side line
			graphics.KB(new RD(bounds.IB, bounds.KB + thickness.L, bounds.IB + thickness.K, bounds.MB - thickness.N), pen);

			// east side line
			graphics.KB(new RD(bounds.LB - thickness.M, bounds.KB + thickness.L, bounds.LB, bounds.MB - thickness.N), pen);

			// south side line
			graphics.KB(new RD(bounds.IB, bounds.MB - thickness.N, bounds.LB, bounds.MB), pen);
		}

		// get text rendering font
		public static AG N	(PC part)
		{
			// use whatever the font from the part
			AG font = part.RG;

			// but if the font is null try the font from the part state
			if(font == null)
			{
				font = part.ZE.RG;

				// still wrong?
				if(font == null)
				{
					// fall back to the default font
					font = AG.L;
				}
			}

			return font;
		}

		// get actual text color based on the theme settings including defaults
		public static OC O	(PC part, OC defaultColor)
		{
			// assume the color from the part, based on state
			OC color = part.AI;

			// check it for NULL state - if so try the part based
			if(color.X)
			{
				color = part.ZE.AI;
				// if still no go then pass to the call specified color
				if(color.X)
				{
					color = defaultColor;
					// if still no go then use the system default
					if(color.X)
					{
						color = EL.U;
					}
				}
			}

			return color;
		}

		// get actual text color based on the theme settings including defaults
		public static OC P	(PC part, OC defaultColor)
		{
			// assume the color from the part, based on state
			OC color = part.ZH;

			// check it for NULL state - if so try the part based
			if(color.X)
			{
				color = part.ZE.ZH;
				// if still no go then pass to the call specified color
				if(color.X)
				{
					color = defaultColor;
					// if still no go then use the system default
					if(color.X)
					{
						color = EL.V;
					}
				}
			}

			return color;
		}

		public static OC Q	(PC part, OC defaultColor)
		{
			// assume the color from the part, based on state
			OC color = part.ZH;

			// check it for NULL state - if so try the part based
			if(color.X)
			{
				color = part.ZE.ZH;
				// if still no go then pass to the call specified color
				if(color.X)
				{
					color = defaultColor;
					// if still no go then use the system default
					if(color.X)
					{
						color = EL.L;
					}
				}
			}

			return color;
		}

		public static OC R	(PC part, OC defaultColor)
		{
			// assume the color from the part, based on state
			OC color = part.YH;

			// check it for NULL state - if so try the part based
			if(color.X)
			{
				color = part.ZE.YH;
				// if still no go then pass to the call specified color
				if(color.X)
				{
					color = defaultColor;
					// if still no go then use the system default
					if(color.X)
					{
						color = EL.S;
					}
				}
			}

			return color;
		}

		// measures the text, or the margins when there is no text
		public static void S(UD graphics, PC part, RD bounds, string text, AG font, uint format)
		{
			// font to measure the string with
			if(font == null)
			{
				// try from the part
				font = part.RG;

				// then just use the default font
				if(font == null)
				{
					font = AG.L;
				}
			}

			RD client;

			// An empty string measures only the padding: the larger margin minus 1, at least 1.
			// Margins of 3 and 5 give 4.
			if(text.Length > 0)
			{
				client = bounds;
				client.Q(part.UH);
				// bounds is passed unchanged while the padded copy is passed as the client.
				graphics.JB(text, bounds, client, font, format, 0);
			}
			else
			{
				// width
				int width;

				// height
				int height, size;

				width = part.UH.K > part.UH.M ? part.UH.K : part.UH.M;
				height = part.UH.L > part.UH.N ? part.UH.L : part.UH.N;
				size = System.Math.Max(width, height) - 1;

				if(size <= 0)
					size = 1;

				bounds.Q(size);
				graphics.JB(bounds);
			}
		}

		// gets the calculated text block size
		public static void T(UD graphics, PC part, RD bounds, string text, AG font, uint format, int mode)
		{
			// font to measure the string with
			if(font == null)
			{
				// try from the part
				font = part.RG;

				// then just use the default font
				if(font == null)
				{
					font = AG.L;
				}
			}

			// is a string passed
			if (text.Length > 0)
			{
				graphics.JB(text, bounds, bounds, font, format, mode);
			}
			else
			{
				int width, height, size;

				width = part.UH.K > part.UH.M ? part.UH.K : part.UH.M;
				height = part.UH.L > part.UH.N ? part.UH.L : part.UH.N;
				size = System.Math.Max(width, height) - 1;

				if(size <= 0)
					size = 1;

				bounds.Q(size);
				graphics.JB(bounds);
			}
		}

		// get the image that will be used for the part
		// returns null if no image is to be rendered
		public static EF U(PC part)
		{
			// not an image background
			if(part.YI != TelsaNex.VisualStyles.BkgrdType.ImageFile || part.PF == 0)
			{
				return null;
			}

			// render the custom provided image
			if(part.SG != null)
			{
				return part.SG;
			}

			// scaled image?
			if(part.TG != null)
			{
				return part.TG;
			}

			if(part.UG != null)
			{
				return part.UG;
			}

			if(part.VG != null)
			{
				return part.VG;
			}

			if(part.WG != null)
			{
				return part.WG;
			}

			if(part.XG != null)
			{
				return part.XG;
			}

			return null;
		}

		// selects the image size that best fits the client
		public static EF U(PC part, RD bounds)
		{
			// not an image background
			if(part.YI != TelsaNex.VisualStyles.BkgrdType.ImageFile || part.PF == 0)
			{
				return null;
			}

			// images that are not drawn in true size take the first available one
			if(part.BJ != TelsaNex.VisualStyles.SizingType.TrueSize)
			{
				// render the custom provided image
				if(part.SG != null)
				{
					return part.SG;
				}

				// scaled image?
				if(part.TG != null)
				{
					return part.TG;
				}

				if(part.UG != null)
				{
					return part.UG;
				}

				if(part.VG != null)
				{
					return part.VG;
				}

				if(part.WG != null)
				{
					return part.WG;
				}

				if(part.XG != null)
				{
					return part.XG;
				}

				return null;
			}

			RD client = bounds;
			client.Q(part.UH);

			// get the width or height of the client, whichever is greater
			int extent = System.Math.Max(client.TB, client.UB);

			// if width and height differ too much, use the smaller size
			if( System.Math.Abs(client.TB - client.UB) > 6)
			{
				extent = System.Math.Min(client.TB, client.UB);
			}

			EF image = part.ZG;

			if(image == null)
			{
				// Parts that do not select by size always use TG.
				if(part.KJ == TelsaNex.VisualStyles.ImageSelectType.Size)
				{
					if(part.TG != null)
					{
						// lets take the default size
						image = part.TG;

						// refine the default size selection with the next larger sizes
						if(extent > System.Math.Max(image.CB, image.DB) / part.PF && part.UG != null)
						{
							image = part.UG;

							if(extent > System.Math.Max(image.CB, image.DB) / part.PF && part.VG != null)
							{
								image = part.VG;

								if(extent > System.Math.Max(image.CB, image.DB) / part.PF)
								{
									if(part.WG != null)
									{
										image = part.WG;

										if(extent > System.Math.Max(image.CB, image.DB) / part.PF)
										{
											if(part.XG != null)
											{
												image = part.XG;

												// the largest size fits, fall back to the lower level size
												if(extent <= System.Math.Max(image.CB, image.DB) / part.PF)
												{
													image = part.WG;
												}
											}
										}
										else
										{
											image = part.VG;
										}
									}
								}
								else
								{
									image = part.UG;
								}
							}
						}
					}
				}
				else
				{
					image = part.TG;
				}
			}

			return image;
		}

		// gets the size of a single state of the background image
		public static RD V	(PC part)
		{
			if(part.YI == TelsaNex.VisualStyles.BkgrdType.ImageFile && part.PF != 0)
			{
				EF image = part.SG;
				if(image == null)
				{
					image = part.TG;
				}

				// empty image?
				if(image != null)
				{
					int stateWidth, stateHeight;

					// horizontal layout
					if (part.IJ == TelsaNex.VisualStyles.ImageLayout.Horizontal)
					{
						stateWidth = image.CB / part.PF;
						return new RD(stateWidth, image.DB);
					}
					else
					{
						// vertical layout

						stateHeight = image.DB / part.PF;
						return new RD(image.CB, stateHeight);
					}
				}
			}

			// RD.K is returned when there is no image background, state count or image.
			return RD.K; // return a null default size set
		}

		// returns the rectangle the glyph will occupy inside the client
		public static RD W(PC part, RD bounds)
		{
			RD client = bounds;
			client.Q(part.UH);

			// get the width or height of the client, whichever is greater
			int extent = System.Math.Max(client.TB, client.UB);

			// if width and height differ too much, use the smaller size
			if( System.Math.Abs(client.TB - client.UB) > 6)
			{
				extent = System.Math.Min(client.TB, client.UB);
			}

			EF image = part.ZG;

			if(image == null && part.KJ == TelsaNex.VisualStyles.ImageSelectType.Size && part.TG != null)
			{
				// lets take the default size
				image = part.TG;

				// refine the default size selection with the next larger sizes
				if(extent > System.Math.Max(image.CB, image.DB) / part.PF && part.UG != null)
				{
					image = part.UG;

					if(extent > System.Math.Max(image.CB, image.DB) / part.PF && part.VG != null)
					{
						image = part.VG;

						if(extent > System.Math.Max(image.CB, image.DB) / part.PF)
						{
							if(part.WG != null)
							{
								image = part.WG;

								if(extent > System.Math.Max(image.CB, image.DB) / part.PF)
								{
									if(part.XG != null)
									{
										image = part.XG;

										// the largest size fits, fall back to the lower level size
										if(extent <= System.Math.Max(image.CB, image.DB) / part.PF)
										{
											image = part.WG;
										}
									}
								}
								else
								{
									image = part.VG;
								}
							}
						}
						else
						{
							image = part.UG;
						}
					}
				}
			}

			if(image != null)
			{
				RD size;
				int stateWidth, stateHeight;

				// horizontal layout
				if (part.IJ == TelsaNex.VisualStyles.ImageLayout.Horizontal)
				{
					stateWidth = image.CB / part.PF;
					size = new RD(stateWidth, image.DB);
				}
				else
				{

					// vertical layout

					stateHeight = image.DB / part.PF;
					size = new RD(image.CB, stateHeight);
				}

				RD result;

				// a dual mode glyph larger than the client uses a centered square
				if(part.OF)
				{
					// Mirrors the square fallback in J so the reported rect matches what is drawn.
					if(size.TB > (client.TB + 2) || size.UB > (client.UB + 2) )
					{
						result = new RD(System.Math.Min(client.TB, client.UB));
						result.GB(client, ContentAlignment.MiddleCenter);
						return result;
					}
				}

				result = new RD(size.TB, size.UB);
				result.GB(client, ContentAlignment.MiddleCenter);
				return result;
			}

			// default client, not mapped
			return client;
		}

		// gets the size of a single state of the glyph image
		public static RD X(PC part)
		{
			// only if it is an image glyph
			if(part.JJ == TelsaNex.VisualStyles.GlyphType.ImageGlyph)
			{
				// the custom provided image, else the largest available size
				EF image = part.ZG;

				if(image == null)
				{
					image = part.XG;
					if(image == null)
					{
						image = part.WG;
						if(image == null)
						{
							image = part.VG;
							if(image == null)
							{
								image = part.UG;
								if(image == null)
								{
									image = part.TG;
								}
							}
						}
					}
				}

				// empty image?
				if(image != null)
				{
					// horizontal layout
					if (part.IJ == TelsaNex.VisualStyles.ImageLayout.Horizontal)
					{
						int stateWidth = image.CB / part.PF;
						return new RD(stateWidth, image.DB);
					}
					else
					{

						// vertical layout

						var stateHeight = image.DB / part.PF;
						return new RD(image.CB, stateHeight);
					}
				}
			}

			return RD.K; // return a null default size set
		}

		// true if the part has an image glyph
		public static bool Y(PC part)
		{
			// True for image glyph parts or whenever a custom glyph image is set.
			if(part.JJ == TelsaNex.VisualStyles.GlyphType.ImageGlyph ||
				part.ZG != null)
			{
				return true;
			}

			return false;
		}
	}

} // end of namespace

namespace A
{
	// default scrollbar parts
	internal sealed class w : ZD, IC
	{
		// constructor
		public w()
		{
			// Seven slots, but only indexes 0, 1, 2, 4 and 5 are assigned in this class.
			parts = new RD[7];
			minimum = 0;
			maximum = 100;
			// Defaults to the system vertical scroll bar arrow height until GE is set.
			arrowSize = SystemInformation.VerticalScrollBarArrowHeight;
		}

		// calculates the numbers and positions on the scroll part drawing
		public void QD(int min, int max, int pos, int page)
		{
			// set the range and page
			minimum = min;
			maximum = max;
			pageValue = page;

			// range of values
			int range = maximum - minimum + 1;

			// Range is inclusive, so 0..100 holds 101 values. A negative page is treated as 0, and
			// a page larger than the range is capped to it.
			pageSize = System.Math.Min(System.Math.Max(0, page), range);

			// clamp the position
			position = System.Math.Max(pos, minimum);
			// Keeps a full page visible: with range 0..100 and pageSize 10 the position tops out
			// at 100 - 9 = 91, so the last page shows 91..100. A zero or negative page leaves the
			// upper bound at maximum.
			position = System.Math.Min(position, maximum - System.Math.Max(pageSize - 1, 0));


			// The thumb must be recalculated after the position is clamped; CalculateThumb also
			// refreshes the above and below thumb rects in parts[4] and parts[5].
			parts[2] = CalculateThumb(); // cache the thumb

		}

		// moves the thumb to the given point, within the track
		public void RD(SD point)
		{
			RD thumb = parts[2];
			int top = point.O;
			// Clamps the thumb top so the whole thumb stays inside the track; the top is checked
			// first, so when the thumb is taller than the track the bottom check wins.
			if(top < track.KB) top = track.KB;
			if( (top + thumb.UB) > track.MB) top = track.MB - thumb.UB;

			// change the cache
			parts[2].JB = top;
			thumb.JB = top;

			// Rebuilt so that hit testing on the page areas matches the dragged thumb.
			parts[4] = new RD(track.IB, track.KB, track.LB, thumb.KB);
			parts[5] = new RD(track.IB, thumb.MB, track.LB, track.MB);
		}

		// hit test of the scroll bar parts
		public MN ED(SD point)
		{
			if(bounds.M(point))
			{
				// Checked in priority order: arrows, then thumb, then the area above it. Any
				// remaining point inside the bounds counts as below the thumb.
				if(parts[0].M(point)) return MN.B;
				if(parts[1].M(point)) return MN.C;
				if(parts[2].M(point)) return MN.D;
				if(parts[4].M(point)) return MN.E;
				return MN.F;
			}

			return MN.A;
		}


		// implemented members
		public LN SD
		{
			// returns the type
			get
			{
				return LN.B;
			}
		}

		public int TD
		{
			get
			{
				return minimum;
			}
		}

		public int UD
		{
			get
			{
				return maximum;
			}
		}

		public int VD
		{
			get
			{
				return pageValue;
			}
		}

		public int WD
		{
			get
			{
				return pageSize;
			}
		}

		public int XD
		{
			get
			{
				return position;
			}
		}

		// the current index
		public int YD
		{
			get
			{
				return CalculateTrackPosition();
			}
		}

#region properties

		// the up arrow hit test rect
		public RD ZD
		{
			get
			{
				return parts[0];
			}
		}


		// the down arrow hit test rect
		public RD AE
		{
			get
			{
				return parts[1];
			}
		}


		// the thumb hit test rect
		public RD BE
		{
			get
			{
				return parts[2];
			}
		}


		// the track hit test rect
		public RD CE
		{
			get
			{
				return track;
			}
		}

		// above thumb rect
		public RD DE
		{
			get
			{
				return parts[4];
			}
		}

		// below thumb rect
		public RD EE
		{
			get
			{
				return parts[5];
			}
		}

		public int GE
		{
			set
			{
				arrowSize = value;
			}
			get
			{
				return arrowSize;
			}
		}

		public bool HE
		{
			set
			{
				hideUpArrow = value;
			}
			get
			{
				return hideUpArrow;
			}
		}

		public bool IE
		{
			set
			{
				hideDownArrow = value;
			}
			get
			{
				return hideDownArrow;
			}
		}

		public IH FE
		{
			set
			{
				notifier = value;
			}
			get
			{
				return notifier;
			}
		}

#endregion

		// method
		public void DD(RD client)
		{
			// continuous track
			bounds = client;

			// arrow button size
			int size = arrowSize;

			// When the client is shorter than two arrows, each arrow gets half the height and the
			// track is left empty.
			if(client.UB < (size * 2))
				size = client.UB / 2;

			// up button rect
			parts[0] = new RD(client.IB, client.KB, client.LB,  client.KB + size);

			// down button rect
			parts[1] = new RD(client.IB, client.MB - size, client.LB, client.MB);

			track = new RD(client.IB, client.KB + size, client.LB,  client.MB - size);

			// initial thumb is cached
			parts[2] = CalculateThumb();

		}

		int IC.ED(SD point)
		{
			return (int)ED(point);
		}

		// internal method to get new thumb hit test rect
		private RD CalculateThumb()
		{
			// default return value for an invalid range
			RD thumb = global::A.RD.K;

			// Falls back to an empty thumb when the page is out of range, the range is empty
			// (avoids a divide by zero below) or the track is too short to hold the 12 pixel
			// minimum thumb.
			if(pageSize >= 0 && pageSize <= maximum && maximum != minimum && track.UB > 12)
			{
				// size of the thumb rect
				int size = (int)((long)(pageSize - 1) * track.UB / (maximum - minimum));

				// handle small thumb sizes
				if(size < 12)
					size = 12;

				// The 12 pixel minimum can exceed a short track, so the size is capped to the
				// track height.
				if(size > track.UB) size = track.UB;

				// remaining range
				int range = maximum - minimum - pageSize;

				// avoid divide by zero
				if(range == 0) range = 1;

				// start offset
				int offset = (int)((long)(track.UB - size) * (position - minimum) / range);

				// Rounding or a position past maximum - pageSize could push the thumb below the
				// track; it is pinned to the bottom instead.
				if(track.KB + offset + size > track.MB) offset = track.UB - size;


				thumb = new RD(track.IB, track.KB + offset, track.LB, track.KB + offset + size);
				parts[4] = new RD(track.IB, track.KB, track.LB, thumb.KB); // above thumb
				parts[5] = new RD(track.IB, thumb.MB, track.LB, track.MB); // below thumb
			}
			else
			{
				// With no valid thumb the track is split in half so hit testing still resolves to
				// page up or page down.
				parts[4] = new RD(track.IB, track.KB, track.LB,  track.KB + (track.UB / 2)); // above thumb
				parts[5] = new RD(track.IB, track.KB + (track.UB / 2), track.LB, track.MB); // below thumb
			}

			return thumb;
		}

		// methods
		private int CalculateTrackPosition()
		{
			// calculate the relative position of the thumb
			RD thumb = parts[2];
			// Free travel of the thumb inside the track, from the track top to the track bottom
			// minus the thumb height.
			int span = (track.MB - thumb.UB - track.KB);
			// Inverse of the thumb offset calculation; the + 1 makes the range inclusive. When the
			// thumb fills the track the span is 0 and the result is always minimum.
			return span != 0 ? minimum + (int)((long)(thumb.KB - track.KB) * (maximum - minimum - pageSize + 1) / span) : (minimum);
		}

		// scroll parts
		public RD[] FD
		{
			get
			{
				return parts;
			}
		}

		// scroll client
		public RD GD
		{
			get
			{
				return bounds;
			}
		}

#region data
		private int arrowSize; // size of the arrow buttons

		// scrollbar range
		private int minimum;

		private int maximum;

		// clamped page size
		private int pageSize;

		// page size as supplied
		private int pageValue;

		// thumb position
		private int position;
		private RD bounds; // control client rectangle
		private RD[] parts; // 7 rects calculated by the positions supplied by the client
		private RD track; // track between the arrow buttons
		private bool hideUpArrow;
		private bool hideDownArrow;
		private IH notifier;
#endregion
	}
}
