/*
 * Supplies a WinForms ToolStrip renderer whose colors and themed backgrounds come from a theme
 * object and a style value, both chosen at construction. The nested color table fills a 58-entry
 * color array once in its constructor, either from fixed RGB palettes or by blending colors read
 * from the theme. Its overridden properties then mostly just index that array, and the renderer
 * hands a new table to its base class. Paint callbacks either defer to the professional renderer
 * or substitute theme colors and draw visual-style parts through one device-context helper. A
 * default-rendering flag, derived from the style, is checked first by most overrides.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using TelsaNex.OSSkin;

namespace A
{
    /// <summary>
    /// Goal: Make it possible to change the color of menu item check boxes and menus for when they are highlighted/etc. Do this by overriding this renderer.
    /// </summary>
    internal sealed class OL : ToolStripProfessionalRenderer
    {
        #region Nested type: NL

        /// <summary>
        /// Professional color table in which every choice of palette happens in the constructor.
        /// Apart from two highlight borders and the LL.A image-margin end, which read the theme
        /// directly, the getters do nothing but return an entry of the colors array.
        /// </summary>
        internal class NL : ProfessionalColorTable
        {
            #region ML enum

            /// <summary>
            /// Members run consecutively from 1 for A to 57 for EC, since only A has an explicit
            /// value.
            /// </summary>
            internal enum ML
            {
                A = 1,
                B,
                C,
                D,
                E,
                F,
                G,
                H,
                I,
                J,

                K,
                L,
                M,
                N,
                O,
                P,
                Q,
                R,
                S,
                T,

                U,
                V,
                W,
                X,
                Y,
                Z,
                AB,
                BB,
                CB,
                DB,

                EB,
                FB,
                GB,
                HB,
                IB,
                JB,
                KB,
                LB,
                MB,
                NB,

                OB,
                PB,
                QB,
                RB,
                SB,
                TB,
                UB,
                VB,
                WB,
                XB,

                YB,
                ZB,
                AC,
                BC,
                CC,
                DC,
                EC,
            }

            #endregion

            /// <summary>
            /// Kept after construction because several getters and every palette method read colors
            /// from it on demand.
            /// </summary>
            private readonly BJ theme;
            /// <summary>
            /// Indexed 0 to 57. Entries that a palette method does not assign stay default(Color),
            /// which is Color.Empty, and the getters return them as is.
            /// </summary>
            private readonly Color[] colors;
            /// <summary>
            /// Kept so ImageMarginGradientEnd can switch to a theme color for LL.A long after the
            /// palette was built.
            /// </summary>
            private readonly LL style;

            public NL(BJ theme, LL style)
            {
                this.theme = theme;
                this.style = style;
                // Allocated before any palette method runs, because each of them writes into it by
                // index; with 58 slots, 57 is the highest valid index.
                colors = new Color[58];
                UseSystemColors = false;
                // Exactly one palette loader runs per style: LL.D, LL.E and LL.F load the fixed
                // palettes E, F and G, LL.G loads the light palette, and LL.H loads the flat
                // variant. Every other style derives its palette from the theme in D.
                if (style == LL.D)
                {
                    E();
                }
                else if (style == LL.E)
                {
                    F();
                }
                else if (style == LL.F)
                {
                    G();
                }
                else if (style == LL.G)
                {
                    LoadLightPalette();
                }
                else if (style == LL.H)
                {
                    LoadFlatSkinPalette();
                }
                else
                {
                    D();
                }
            }

            /// <summary>
            /// Derives the whole palette from theme colors: menu background, menu border, menu
            /// highlight, highlight, form background, disabled, highlighted and normal text. It
            /// fills slots directly or through Blend and Mix, so the result follows whichever theme
            /// is active.
            /// </summary>
            internal void D()
            {
                OC MenuBackgroundResource = ((GC)theme).JB(CL.EB);
                Color menuBack = MenuBackgroundResource.V();
                // Masks off alpha and tests only RGB, so a pure black menu background, whatever
                // its alpha, becomes (16,16,16). Every blend below that uses menuBack starts from
                // that replacement.
                if ((menuBack.ToArgb() & 0xFFFFFF) == 0)
                {
                    menuBack = Color.FromArgb(16, 16, 16);
                }
                OC MenuBorderResource = ((GC)theme).JB(CL.H);
                Color menuBorder = MenuBorderResource.V();
                OC MenuBackgroundResource2 = ((GC)theme).JB(CL.EB);
                Color menuBack2 = MenuBackgroundResource2.V();
                OC MenuBackgroundResource3 = theme.YE;
                MenuBackgroundResource3.V();

                OC MenuBorderResource2 = ((GC)theme).JB(CL.H);
                MenuBorderResource2.V();

                OC MenuHighlightResource = ((GC)theme).JB(CL.Q);
                Color menuHighlight = MenuHighlightResource.V();

                OC MenuHighlightResource2 = ((GC)theme).JB(CL.N);
                Color highlight = MenuHighlightResource2.V();

                OC FormBackgroundResource = ((GC)theme).JB(CL.F);
                Color formBack = FormBackgroundResource.V();

                OC MenuTextResource = ((GC)theme).JB(CL.U);
                MenuTextResource.V();

                OC MenuTextResource2 = ((GC)theme).JB(CL.R);
                Color disabledText = MenuTextResource2.V();

                OC HighlightedTextColorResource = ((GC)theme).JB(CL.O);
                Color highlightedText = HighlightedTextColorResource.V();

                Color textColor = ((GC)theme).JB(CL.I).V();

                // Percent blends of the menu background toward the form background (23 and 50) and
                // of the highlight toward the form background (30 and 50), reused across many
                // slots. For example, menuBack R=200 and formBack R=100 give (23*200 + 77*100 +
                // 50)/100 = 123.
                Color lightBack = NL.Blend(menuBack, formBack, 23);
                Color midBack = NL.Blend(menuBack, formBack, 50);
                Color lightHighlight = NL.Blend(highlight, formBack, 30);
                Color midHighlight = NL.Blend(highlight, formBack, 50);
                // Two-step mix: the inner Mix takes 160/255 of highlight and the rest of formBack,
                // and the outer takes 50/255 of formBack and the rest of that result. With
                // highlight R=0 and formBack R=255, the inner gives 95 and the outer gives (255*50
                // + 205*95)/255 = 126.
                colors[2] = NL.Mix(null, formBack, NL.Mix(null, highlight, formBack, 160), 50);
                // Same shape with weights 80 and 20, so the result stays closer to formBack. With
                // highlight R=0 and formBack R=255, the inner gives 175 and the outer gives
                // (255*20 + 235*175)/255 = 181, lighter than slot 2.
                colors[1] = NL.Mix(null, formBack, NL.Mix(null, highlight, formBack, 80), 20);
                // ButtonSelectedHighlight (slot 3) shares the ButtonCheckedHighlight color of slot
                // 1.
                colors[3] = colors[1];
                // Weights of 100 or more are per-mille in Blend, so 165 takes 16.5 percent of
                // formBack and 83.5 percent of menuBack. Slots 49 and 22 use the same per-mille
                // scale, with 143 and 205 parts of menuBack.
                colors[4] = NL.Blend(formBack, menuBack, 165);
                colors[13] = NL.Blend(highlight, formBack, 50);
                colors[34] = NL.Blend(menuBack, formBack, 70);
                colors[36] = NL.Blend(menuBack, formBack, 90);
                colors[23] = NL.Blend(menuBack, formBack, 40);
                colors[25] = NL.Blend(menuBack, formBack, 70);
                colors[24] = NL.Blend(menuBack, formBack, 90);
                colors[48] = NL.Blend(menuBorder, menuHighlight, 20);
                colors[49] = NL.Blend(menuBack, formBack, 143);
                colors[5] = highlight;
                colors[6] = highlight;
                colors[7] = highlight;
                colors[8] = highlight;
                colors[12] = highlight;
                colors[9] = formBack;
                colors[10] = highlight;
                colors[11] = NL.Blend(highlight, formBack, 40);
                colors[14] = menuBorder;
                colors[15] = menuHighlight;
                colors[16] = disabledText;
                colors[17] = highlightedText;
                colors[18] = textColor;
                // GripDark is the menu background darkened by 0.08 through ControlPaint.Dark,
                // using a second read of the same theme entry.
                colors[19] = ControlPaint.Dark(menuBack2, 0.08f);
                colors[20] = lightBack;
                colors[21] = menuBack;
                colors[22] = NL.Blend(menuBack, formBack, 205);
                colors[31] = lightHighlight;
                colors[32] = lightHighlight;
                colors[33] = lightHighlight;
                colors[35] = menuHighlight;
                // Slots 37 to 40 are set to Color.Empty; slots 38 to 40 back the ButtonChecked
                // gradient getters, which therefore return Color.Empty under this palette.
                colors[37] = Color.Empty;
                colors[38] = Color.Empty;
                colors[39] = Color.Empty;
                colors[40] = Color.Empty;
                colors[41] = lightBack;
                colors[43] = midBack;
                colors[42] = menuBack;
                colors[28] = midHighlight;
                colors[30] = midHighlight;
                colors[29] = midHighlight;
                colors[26] = lightBack;
                colors[27] = midBack;
                colors[44] = menuHighlight;
                colors[45] = menuBack;
                colors[46] = menuHighlight;
                colors[47] = menuBack;
                colors[50] = textColor;
                colors[51] = disabledText;
                colors[52] = menuHighlight;
                colors[53] = menuHighlight;
                // ToolStripBorder (slot 54) copies the per-mille blend in slot 4, so this line
                // must stay after slot 4 is filled.
                colors[54] = colors[4];
                colors[55] = menuBack2;
                colors[56] = lightBack;
            }

            /// <summary>
            /// Fixed RGB palette that ignores the theme except for slots 1 to 3. Those are mixed at
            /// the end from the theme's form background and highlight with the same formulas D
            /// uses, so the button highlight colors still follow the theme.
            /// </summary>
            internal void E()
            {
                colors[4] = Color.FromArgb(196, 219, 249);
                colors[5] = Color.FromArgb(0, 0, 128);
                colors[6] = Color.FromArgb(0, 0, 128);
                colors[7] = Color.FromArgb(0, 0, 128);
                colors[8] = Color.FromArgb(0, 0, 128);
                colors[9] = Color.FromArgb(255, 255, 255);
                colors[10] = Color.FromArgb(254, 128, 62);
                colors[11] = Color.FromArgb(255, 238, 194);
                colors[11] = Color.FromArgb(255, 238, 194);
                colors[12] = Color.FromArgb(255, 192, 111);
                colors[13] = Color.FromArgb(254, 128, 62);
                colors[14] = Color.FromArgb(0, 0, 0);
                colors[15] = Color.FromArgb(141, 141, 141);
                colors[16] = Color.FromArgb(128, 128, 128);
                colors[17] = Color.FromArgb(0, 0, 0);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[19] = Color.FromArgb(39, 65, 118);
                colors[20] = Color.FromArgb(255, 255, 255);
                colors[21] = Color.FromArgb(158, 190, 245);
                colors[22] = Color.FromArgb(196, 218, 250);
                colors[23] = Color.FromArgb(203, 221, 246);
                colors[24] = Color.FromArgb(114, 155, 215);
                colors[25] = Color.FromArgb(161, 197, 249);
                colors[26] = Color.FromArgb(227, 239, 255);
                colors[27] = Color.FromArgb(123, 164, 224);
                colors[28] = Color.FromArgb(254, 128, 62);
                colors[29] = Color.FromArgb(255, 223, 154);
                colors[30] = Color.FromArgb(255, 177, 109);
                colors[31] = Color.FromArgb(255, 255, 222);
                colors[32] = Color.FromArgb(255, 203, 136);
                colors[33] = Color.FromArgb(255, 225, 172);
                colors[34] = Color.FromArgb(127, 177, 250);
                colors[35] = Color.FromArgb(0, 53, 145);
                colors[36] = Color.FromArgb(82, 127, 208);
                colors[37] = Color.FromArgb(255, 184, 116);
                colors[38] = Color.FromArgb(255, 223, 154);
                colors[39] = Color.FromArgb(255, 166, 76);
                colors[40] = Color.FromArgb(255, 195, 116);
                colors[41] = Color.FromArgb(227, 239, 255);
                colors[42] = Color.FromArgb(123, 164, 224);
                colors[43] = Color.FromArgb(203, 225, 252);
                colors[44] = Color.FromArgb(97, 122, 172);
                colors[45] = Color.FromArgb(233, 236, 242);
                colors[46] = Color.FromArgb(186, 211, 245);
                colors[46] = Color.FromArgb(186, 211, 245);
                colors[47] = Color.FromArgb(153, 204, 255);
                colors[48] = Color.FromArgb(0, 45, 150);
                colors[49] = Color.FromArgb(246, 246, 246);
                colors[50] = Color.FromArgb(0, 0, 0);
                colors[51] = Color.FromArgb(141, 141, 141);
                colors[52] = Color.FromArgb(172, 183, 201);
                colors[52] = Color.FromArgb(172, 183, 201);
                colors[53] = Color.FromArgb(128, 128, 128);
                colors[54] = Color.FromArgb(59, 97, 156);
                colors[55] = Color.FromArgb(106, 140, 203);
                colors[56] = Color.FromArgb(241, 249, 255);

                // The same three formulas for slots 1 to 3 appear in every palette method, so
                // ButtonCheckedHighlight, ButtonPressedHighlight and ButtonSelectedHighlight track
                // the theme under every style.
                OC FormBackgroundResource = ((GC)theme).JB(CL.F);
                Color backColor = FormBackgroundResource.V();
                Color foreColor = ((GC)theme).JB(CL.N).V();
                colors[2] = Mix(null, backColor, Mix(null, foreColor, backColor, 160), 50);
                colors[1] = Mix(null, backColor, Mix(null, foreColor, backColor, 80), 20);
                colors[3] = colors[1];
            }

            /// <summary>
            /// Second fixed palette, assigning the same slots as E. Its pressed, selected and
            /// checked gradient entries match E, while the strip, margin, border and grip entries
            /// differ; slots 1 to 3 again come from the theme.
            /// </summary>
            internal void F()
            {
                colors[4] = Color.FromArgb(209, 222, 173);
                colors[5] = Color.FromArgb(63, 93, 56);
                colors[6] = Color.FromArgb(63, 93, 56);
                colors[7] = Color.FromArgb(63, 93, 56);
                colors[8] = Color.FromArgb(63, 93, 56);
                colors[9] = Color.FromArgb(255, 255, 255);
                colors[10] = Color.FromArgb(254, 128, 62);
                colors[11] = Color.FromArgb(255, 238, 194);
                colors[11] = Color.FromArgb(255, 238, 194);
                colors[12] = Color.FromArgb(255, 192, 111);
                colors[13] = Color.FromArgb(254, 128, 62);
                colors[14] = Color.FromArgb(0, 0, 0);
                colors[15] = Color.FromArgb(141, 141, 141);
                colors[16] = Color.FromArgb(128, 128, 128);
                colors[17] = Color.FromArgb(0, 0, 0);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[19] = Color.FromArgb(81, 94, 51);
                colors[20] = Color.FromArgb(255, 255, 255);
                colors[21] = Color.FromArgb(217, 217, 167);
                colors[22] = Color.FromArgb(242, 241, 228);
                colors[23] = Color.FromArgb(230, 230, 209);
                colors[24] = Color.FromArgb(160, 177, 116);
                colors[25] = Color.FromArgb(186, 201, 143);
                colors[26] = Color.FromArgb(237, 240, 214);
                colors[27] = Color.FromArgb(181, 196, 143);
                colors[28] = Color.FromArgb(254, 128, 62);
                colors[29] = Color.FromArgb(255, 223, 154);
                colors[30] = Color.FromArgb(255, 177, 109);
                colors[31] = Color.FromArgb(255, 255, 222);
                colors[32] = Color.FromArgb(255, 203, 136);
                colors[33] = Color.FromArgb(255, 225, 172);
                colors[34] = Color.FromArgb(186, 204, 150);
                colors[35] = Color.FromArgb(96, 119, 107);
                colors[36] = Color.FromArgb(141, 160, 107);
                colors[37] = Color.FromArgb(255, 184, 116);
                colors[38] = Color.FromArgb(255, 223, 154);
                colors[39] = Color.FromArgb(255, 166, 76);
                colors[40] = Color.FromArgb(255, 195, 116);
                colors[41] = Color.FromArgb(255, 255, 237);
                colors[42] = Color.FromArgb(181, 196, 143);
                colors[43] = Color.FromArgb(206, 220, 167);
                colors[44] = Color.FromArgb(131, 144, 113);
                colors[45] = Color.FromArgb(243, 244, 240);
                colors[46] = Color.FromArgb(218, 227, 187);
                colors[46] = Color.FromArgb(218, 227, 187);
                colors[47] = Color.FromArgb(236, 233, 216);
                colors[48] = Color.FromArgb(117, 141, 94);
                colors[49] = Color.FromArgb(244, 244, 238);
                colors[50] = Color.FromArgb(0, 0, 0);
                colors[51] = Color.FromArgb(141, 141, 141);
                colors[52] = Color.FromArgb(173, 181, 157);
                colors[52] = Color.FromArgb(173, 181, 157);
                colors[53] = Color.FromArgb(0, 0, 0);
                colors[54] = Color.FromArgb(96, 128, 88);
                colors[55] = Color.FromArgb(96, 128, 88);
                colors[56] = Color.FromArgb(244, 247, 222);

                OC FormBackgroundResource = ((GC)theme).JB(CL.F);
                Color backColor = FormBackgroundResource.V();
                Color foreColor = ((GC)theme).JB(CL.N).V();
                colors[2] = Mix(null, backColor, Mix(null, foreColor, backColor, 160), 50);
                colors[1] = Mix(null, backColor, Mix(null, foreColor, backColor, 80), 20);
                colors[3] = colors[1];
            }

            /// <summary>
            /// Third fixed palette, assigning the same slots as E and F. Slots 28 to 33 and 37 to
            /// 40 have the same values as in E and F, while the strip, margin and border entries
            /// differ.
            /// </summary>
            internal void G()
            {
                colors[4] = Color.FromArgb(219, 218, 228);
                colors[5] = Color.FromArgb(75, 75, 111);
                colors[6] = Color.FromArgb(75, 75, 111);
                colors[7] = Color.FromArgb(75, 75, 111);
                colors[8] = Color.FromArgb(75, 75, 111);
                colors[9] = Color.FromArgb(255, 255, 255);
                colors[10] = Color.FromArgb(254, 128, 62);
                colors[11] = Color.FromArgb(255, 238, 194);
                colors[12] = Color.FromArgb(255, 192, 111);
                colors[13] = Color.FromArgb(254, 128, 62);
                colors[14] = Color.FromArgb(0, 0, 0);
                colors[15] = Color.FromArgb(141, 141, 141);
                colors[16] = Color.FromArgb(128, 128, 128);
                colors[17] = Color.FromArgb(0, 0, 0);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[19] = Color.FromArgb(84, 84, 117);
                colors[20] = Color.FromArgb(255, 255, 255);
                colors[21] = Color.FromArgb(215, 215, 229);
                colors[22] = Color.FromArgb(243, 243, 247);
                colors[23] = Color.FromArgb(215, 215, 226);
                colors[24] = Color.FromArgb(118, 116, 151);
                colors[25] = Color.FromArgb(184, 185, 202);
                colors[26] = Color.FromArgb(232, 233, 242);
                colors[27] = Color.FromArgb(172, 170, 194);
                colors[28] = Color.FromArgb(254, 128, 62);
                colors[29] = Color.FromArgb(255, 223, 154);
                colors[30] = Color.FromArgb(255, 177, 109);
                colors[31] = Color.FromArgb(255, 255, 222);
                colors[32] = Color.FromArgb(255, 203, 136);
                colors[33] = Color.FromArgb(255, 225, 172);
                colors[34] = Color.FromArgb(186, 185, 206);
                colors[35] = Color.FromArgb(118, 116, 146);
                colors[36] = Color.FromArgb(156, 155, 180);
                colors[37] = Color.FromArgb(255, 184, 116);
                colors[38] = Color.FromArgb(255, 223, 154);
                colors[39] = Color.FromArgb(255, 166, 76);
                colors[40] = Color.FromArgb(255, 195, 116);
                colors[41] = Color.FromArgb(249, 249, 255);
                colors[42] = Color.FromArgb(147, 145, 176);
                colors[43] = Color.FromArgb(225, 226, 236);
                colors[44] = Color.FromArgb(122, 121, 153);
                colors[45] = Color.FromArgb(247, 245, 249);
                colors[46] = Color.FromArgb(212, 212, 226);
                colors[46] = Color.FromArgb(212, 212, 226);
                colors[47] = Color.FromArgb(198, 200, 215);
                colors[48] = Color.FromArgb(124, 124, 148);
                colors[49] = Color.FromArgb(253, 250, 255);
                colors[50] = Color.FromArgb(0, 0, 0);
                colors[51] = Color.FromArgb(141, 141, 141);
                colors[52] = Color.FromArgb(185, 187, 200);
                colors[52] = Color.FromArgb(185, 187, 200);
                colors[53] = Color.FromArgb(0, 0, 0);
                colors[54] = Color.FromArgb(124, 124, 148);
                colors[55] = Color.FromArgb(110, 109, 143);
                colors[56] = Color.FromArgb(255, 255, 255);

                OC FormBackgroundResource = ((GC)theme).JB(CL.F);
                Color backColor = FormBackgroundResource.V();
                Color foreColor = ((GC)theme).JB(CL.N).V();
                colors[2] = Mix(null, backColor, Mix(null, foreColor, backColor, 160), 50);
                colors[1] = Mix(null, backColor, Mix(null, foreColor, backColor, 80), 20);
                colors[3] = colors[1];
            }

            /// <summary>
            /// Fixed palette written in a different slot order than E to G. The order does not
            /// matter here because no slot copies another; slots 1 to 3 are again derived from the
            /// theme at the end.
            /// </summary>
            private void LoadLightPalette()
            {
                colors[4] = Color.FromArgb(238, 237, 240);
                colors[19] = Color.FromArgb(189, 188, 191);
                colors[55] = Color.FromArgb(193, 193, 196);
                colors[14] = Color.FromArgb(0, 0, 0);
                colors[15] = Color.FromArgb(176, 175, 179);
                colors[11] = Color.FromArgb(194, 207, 229);
                colors[6] = Color.FromArgb(51, 94, 168);
                colors[18] = Color.FromArgb(0, 0, 0);
                colors[10] = Color.FromArgb(153, 175, 212);
                colors[5] = Color.FromArgb(51, 94, 168);
                colors[17] = Color.FromArgb(255, 255, 255);
                colors[12] = Color.FromArgb(226, 229, 238);
                colors[7] = Color.FromArgb(51, 94, 168);
                colors[13] = Color.FromArgb(51, 94, 168);
                colors[8] = Color.FromArgb(51, 94, 168);
                colors[9] = Color.FromArgb(255, 255, 255);
                colors[16] = Color.FromArgb(167, 166, 170);
                colors[47] = Color.FromArgb(235, 233, 237);
                colors[49] = Color.FromArgb(252, 252, 252);
                colors[50] = Color.FromArgb(0, 0, 0);
                colors[51] = Color.FromArgb(193, 193, 196);
                colors[48] = Color.FromArgb(134, 133, 136);
                colors[52] = Color.FromArgb(228, 226, 230);
                colors[53] = Color.FromArgb(167, 166, 170);
                colors[56] = Color.FromArgb(255, 255, 255);
                colors[54] = Color.FromArgb(238, 237, 240);
                colors[46] = Color.FromArgb(235, 233, 237);
                colors[45] = Color.FromArgb(235, 233, 237);
                colors[44] = Color.FromArgb(167, 166, 170);
                colors[21] = Color.FromArgb(235, 233, 237);
                colors[22] = Color.FromArgb(251, 250, 251);
                colors[41] = Color.FromArgb(252, 252, 252);
                colors[43] = Color.FromArgb(245, 244, 246);
                colors[42] = Color.FromArgb(235, 233, 237);
                colors[34] = Color.FromArgb(242, 242, 242);
                colors[36] = Color.FromArgb(224, 224, 225);
                colors[35] = Color.FromArgb(167, 166, 170);
                colors[26] = Color.FromArgb(252, 252, 252);
                colors[27] = Color.FromArgb(245, 244, 246);
                colors[23] = Color.FromArgb(247, 246, 248);
                colors[25] = Color.FromArgb(241, 240, 242);
                colors[24] = Color.FromArgb(228, 226, 230);
                colors[37] = Color.FromArgb(226, 229, 238);
                colors[38] = Color.FromArgb(226, 229, 238);
                colors[40] = Color.FromArgb(226, 229, 238);
                colors[39] = Color.FromArgb(226, 229, 238);
                colors[31] = Color.FromArgb(194, 207, 229);
                colors[33] = Color.FromArgb(194, 207, 229);
                colors[32] = Color.FromArgb(194, 207, 229);
                colors[28] = Color.FromArgb(153, 175, 212);
                colors[30] = Color.FromArgb(153, 175, 212);
                colors[29] = Color.FromArgb(153, 175, 212);
                colors[20] = Color.FromArgb(255, 255, 255);

                OC FormBackgroundResource = ((GC)theme).JB(CL.F);
                Color backColor = FormBackgroundResource.V();
                Color foreColor = ((GC)theme).JB(CL.N).V();
                colors[2] = Mix(null, backColor, Mix(null, foreColor, backColor, 160), 50);
                colors[1] = Mix(null, backColor, Mix(null, foreColor, backColor, 80), 20);
                colors[3] = colors[1];
            }

            /// <summary>
            /// Starts from the theme-derived palette of D, then points the selected menu item (slot
            /// 11) and the check background (slot 12) at slot 3, which D set equal to slot 1. Slot
            /// 12 must be copied after slot 11 is set, or it would keep D's highlight color. Slots
            /// 1 to 3 are then recomputed with D's formulas.
            /// </summary>
            private void LoadFlatSkinPalette()
            {
                D();
                colors[11] = colors[3];
                colors[12] = colors[11];
                OC FormBackgroundResource = ((GC)theme).JB(CL.F);
                Color backColor = FormBackgroundResource.V();
                Color foreColor = ((GC)theme).JB(CL.N).V();

                colors[2] = Mix(null, backColor, Mix(null, foreColor, backColor, 160), 50);
                colors[1] = Mix(null, backColor, Mix(null, foreColor, backColor, 80), 20);
                colors[3] = colors[1];
            }

            /// <summary>
            /// Weighted blend of two colors, rounded to nearest. Weights below 100 are percent of
            /// first and weights from 100 up are per-mille, so 100 itself means 10 percent of
            /// first. With weight 40, first R=255 and second R=0, red is (40*255 + 60*0 + 50)/100 =
            /// 102. Channels stay within 0 to 255 only for weights from 0 to 1000, and the result
            /// is always opaque.
            /// </summary>
            private static Color Blend(Color first, Color second, int weight)
            {
                int num;
                int num2;
                if (weight < 100)
                {
                    num = 100 - weight;
                    num2 = 100;
                }
                else
                {
                    num = 1000 - weight;
                    num2 = 1000;
                }
                // Adding half the divisor before the integer division rounds to the nearest value
                // instead of truncating.
                int red = (weight * first.R + num * second.R + (num2 / 2)) / num2;
                int green = (weight * first.G + num * second.G + (num2 / 2)) / num2;
                int blue = (weight * first.B + num * second.B + (num2 / 2)) / num2;
                return Color.FromArgb(red, green, blue);
            }

            /// <summary>
            /// Alpha is a weight out of 255 for first, with the rest going to second, applied to
            /// all four channels including alpha. Unlike Blend it truncates: with alpha 50, first
            /// R=255 and second R=0, red is 255*50/255 = 50. A Graphics argument snaps the result
            /// with GetNearestColor, but every call in this class passes null, so the raw mix is
            /// returned.
            /// </summary>
            private static Color Mix(Graphics graphics, Color first, Color second, int alpha)
            {
                int red = (((first.R * alpha) + ((0xff - alpha) * second.R)) / 0xff);
                int green = (((first.G * alpha) + ((0xff - alpha) * second.G)) / 0xff);
                int blue = (((first.B * alpha) + ((0xff - alpha) * second.B)) / 0xff);
                int mixedAlpha = (((first.A * alpha) + ((0xff - alpha) * second.A)) / 0xff);
                if (graphics == null)
                {
                    return Color.FromArgb(mixedAlpha, red, green, blue);
                }
                return graphics.GetNearestColor(Color.FromArgb(mixedAlpha, red, green, blue));
            }

            /// <summary>
            /// The checked-button gradient reads slots 38, 39 and 40 in begin, end, middle order.
            /// </summary>
            public override Color ButtonCheckedGradientBegin
            {
                get { return colors[38]; }
            }

            public override Color ButtonCheckedGradientEnd
            {
                get { return colors[39]; }
            }

            public override Color ButtonCheckedGradientMiddle
            {
                get { return colors[40]; }
            }

            public override Color ButtonCheckedHighlight
            {
                get { return colors[1]; }
            }

            /// <summary>
            /// Read from the theme on every access rather than from the array, so it follows the
            /// theme's current value; ButtonPressedHighlightBorder reads the same theme entry.
            /// </summary>
            public override Color ButtonCheckedHighlightBorder
            {
                get
                {
                    OC tabResource = ((GC)theme).JB(CL.N);
                    return tabResource.V();
                }
            }

            public override Color ButtonPressedBorder
            {
                get { return colors[6]; }
            }

            public override Color ButtonPressedGradientBegin
            {
                get { return colors[28]; }
            }

            public override Color ButtonPressedGradientEnd
            {
                get { return colors[29]; }
            }

            public override Color ButtonPressedGradientMiddle
            {
                get { return colors[30]; }
            }

            public override Color ButtonPressedHighlight
            {
                get { return colors[2]; }
            }

            public override Color ButtonPressedHighlightBorder
            {
                get
                {
                    OC tabResource = ((GC)theme).JB(CL.N);
                    return tabResource.V();
                }
            }

            public override Color ButtonSelectedBorder
            {
                get { return colors[6]; }
            }

            public override Color ButtonSelectedGradientBegin
            {
                get { return colors[31]; }
            }

            public override Color ButtonSelectedGradientEnd
            {
                get { return colors[32]; }
            }

            public override Color ButtonSelectedGradientMiddle
            {
                get { return colors[33]; }
            }

            public override Color ButtonSelectedHighlight
            {
                get { return colors[3]; }
            }

            /// <summary>
            /// Delegates to ButtonPressedBorder, so the selected and pressed borders both resolve
            /// to slot 6, and L in turn returns this property.
            /// </summary>
            public override Color ButtonSelectedHighlightBorder
            {
                get { return ButtonPressedBorder; }
            }

            /// <summary>
            /// The flat palette overrides slot 12 with the derived slot 3 color, changing the check
            /// box background for that style only.
            /// </summary>
            public override Color CheckBackground
            {
                get { return colors[12]; }
            }

            public override Color CheckPressedBackground
            {
                get { return colors[13]; }
            }

            /// <summary>
            /// Pressed and selected check backgrounds share slot 13.
            /// </summary>
            public override Color CheckSelectedBackground
            {
                get { return colors[13]; }
            }

            public override Color GripDark
            {
                get { return colors[19]; }
            }

            public override Color GripLight
            {
                get { return colors[20]; }
            }

            public override Color ImageMarginGradientBegin
            {
                get { return colors[41]; }
            }

            public override Color ImageMarginGradientMiddle
            {
                get { return colors[43]; }
            }

            /// <summary>
            /// Only style LL.A takes the image-margin end from the theme; every other style uses
            /// slot 42, so this getter depends on the style stored at construction.
            /// </summary>
            public override Color ImageMarginGradientEnd
            {
                get
                {
                    if (style == LL.A)
                    {
                        OC tabResource = ((GC)theme).JB(CL.P);
                        return tabResource.V();
                    }
                    return colors[42];
                }
            }

            public override Color ImageMarginRevealedGradientBegin
            {
                get { return colors[23]; }
            }

            public override Color ImageMarginRevealedGradientMiddle
            {
                get { return colors[25]; }
            }

            public override Color ImageMarginRevealedGradientEnd
            {
                get { return colors[24]; }
            }

            public override Color MenuBorder
            {
                get { return colors[48]; }
            }

            public override Color MenuItemBorder
            {
                get { return colors[7]; }
            }

            public override Color MenuItemPressedGradientBegin
            {
                get { return colors[26]; }
            }

            public override Color MenuItemPressedGradientEnd
            {
                get { return colors[27]; }
            }

            /// <summary>
            /// Reuses slot 25, the same slot as ImageMarginRevealedGradientMiddle.
            /// </summary>
            public override Color MenuItemPressedGradientMiddle
            {
                get { return colors[25]; }
            }

            /// <summary>
            /// Slot 11; in the flat palette it equals the derived slot 3 color, so selected menu
            /// items take the theme-mixed highlight.
            /// </summary>
            public override Color MenuItemSelected
            {
                get { return colors[11]; }
            }

            public override Color MenuItemSelectedGradientBegin
            {
                get { return colors[31]; }
            }

            public override Color MenuItemSelectedGradientEnd
            {
                get { return colors[32]; }
            }

            /// <summary>
            /// The menu strip, rafting container, status strip, content panel and panel gradients
            /// all read slots 21 and 22, so changing either slot recolors all of them together.
            /// </summary>
            public override Color MenuStripGradientBegin
            {
                get { return colors[21]; }
            }

            public override Color MenuStripGradientEnd
            {
                get { return colors[22]; }
            }

            public override Color OverflowButtonGradientBegin
            {
                get { return colors[34]; }
            }

            public override Color OverflowButtonGradientEnd
            {
                get { return colors[35]; }
            }

            public override Color OverflowButtonGradientMiddle
            {
                get { return colors[36]; }
            }

            public override Color RaftingContainerGradientBegin
            {
                get { return colors[21]; }
            }

            public override Color RaftingContainerGradientEnd
            {
                get { return colors[22]; }
            }

            public override Color SeparatorDark
            {
                get { return colors[55]; }
            }

            public override Color SeparatorLight
            {
                get { return colors[56]; }
            }

            public override Color StatusStripGradientBegin
            {
                get { return colors[21]; }
            }

            public override Color StatusStripGradientEnd
            {
                get { return colors[22]; }
            }

            /// <summary>
            /// Internal alias for ButtonSelectedHighlightBorder, which resolves through
            /// ButtonPressedBorder to slot 6.
            /// </summary>
            internal Color L
            {
                get { return ButtonSelectedHighlightBorder; }
            }

            public override Color ToolStripBorder
            {
                get { return colors[54]; }
            }

            public override Color ToolStripContentPanelGradientBegin
            {
                get { return colors[21]; }
            }

            public override Color ToolStripContentPanelGradientEnd
            {
                get { return colors[22]; }
            }

            /// <summary>
            /// Slot 49; in D this is the per-mille blend of the menu and form backgrounds.
            /// </summary>
            public override Color ToolStripDropDownBackground
            {
                get { return colors[49]; }
            }

            public override Color ToolStripGradientBegin
            {
                get { return colors[41]; }
            }

            public override Color ToolStripGradientEnd
            {
                get { return colors[42]; }
            }

            public override Color ToolStripGradientMiddle
            {
                get { return colors[43]; }
            }

            public override Color ToolStripPanelGradientBegin
            {
                get { return colors[21]; }
            }

            public override Color ToolStripPanelGradientEnd
            {
                get { return colors[22]; }
            }
        }

        #endregion

        /// <summary>
        /// The same theme the color table was built with; the paint overrides read check, text,
        /// arrow and background colors from it at paint time.
        /// </summary>
        private readonly BJ theme;

        /// <summary>
        /// Chooses which overrides draw visual-style parts themselves and which delegate to the
        /// base renderer; LL.A and LL.B get their own cases.
        /// </summary>
        private readonly LL style;

        /// <summary>
        /// Set only in the constructor. When true, most overrides fall through to the base
        /// ToolStripProfessionalRenderer painting with the color table.
        /// </summary>
        private bool useDefaultRendering;

        /// <summary>
        /// Static cache shared by all instances and used as a set: keys are bitmap hash codes and
        /// values are always null.
        /// </summary>
        private static Hashtable transparentImages;

        /// <summary>
        /// The static constructor creates the cache before any instance can reach it.
        /// </summary>
        static OL()
        {
            transparentImages = new Hashtable();
        }

        /// <summary>
        /// The color table is built in the base call, before theme and style are stored in this
        /// object's fields.
        /// </summary>
        public OL(BJ theme, LL style) : base(new NL(theme, style))
        {
            this.theme = theme;
            this.style = style;
            // Compares by the enum's underlying value, so every LL member with a value greater
            // than LL.C turns on default rendering.
            if (style > LL.C)
            {
                useDefaultRendering = true;
            }
            if (style == LL.A)
            {
                RoundedEdges = false;
            }
        }

        /// <summary>
        /// Unless default rendering is on, draws its own checkmark glyph instead of the base check.
        /// The color is theme entry CL.S for enabled items and CL.R for disabled ones. The glyph
        /// fills a fixed 16 by 16 box moved 2 pixels up from the image rectangle's origin, with a
        /// transparent background.
        /// </summary>
        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            if (useDefaultRendering)
            {
                base.OnRenderItemCheck(e);
                return;
            }
            Color color;
            if (e.Item.Enabled)
            {
                OC tabResource = ((GC)theme).JB(CL.S);
                color = tabResource.V();
            }
            else
            {
                OC tabResource2 = ((GC)theme).JB(CL.R);
                color = tabResource2.V();
            }
            Color hightlightColor = color;
            Color transparent = Color.Transparent;
            ControlPaint.DrawMenuGlyph(e.Graphics,
                                       new Rectangle(e.ImageRectangle.Location + new Size(0, -2), new Size(16, 16)),
                                       MenuGlyph.Checkmark, hightlightColor, transparent);
        }

        /// <summary>
        /// Before the base draws the image, a 16 by 16 bitmap with an alpha pixel format has its
        /// pixel at (1,1) compared with the EL.S color. On a match, that color is made transparent
        /// across the whole bitmap, which changes the item's own image. Only matched bitmaps enter
        /// the cache, so a bitmap that did not match is checked again on every paint.
        /// </summary>
        protected override void OnRenderItemImage(ToolStripItemImageRenderEventArgs e)
        {
            if (e.Item.Image is Bitmap)
            {
                Bitmap bitmap = (Bitmap) e.Item.Image;
                if (bitmap.Width == 16 && bitmap.Height == 16 && Image.IsAlphaPixelFormat(bitmap.PixelFormat))
                {
                    // The hash code stands for the bitmap in the cache; a key already present
                    // skips GetPixel and MakeTransparent.
                    Int32 hashCode = bitmap.GetHashCode();
                    if (!transparentImages.ContainsKey(hashCode))
                    {
                        Color pixel = bitmap.GetPixel(1, 1);
                        if (pixel == EL.S.V())
                        {
                            bitmap.MakeTransparent(pixel);
                            transparentImages.Add(hashCode, null);
                        }
                    }
                }
            }
            base.OnRenderItemImage(e);
        }

        /// <summary>
        /// Disabled items always get the theme's CL.R text color. Enabled items are remapped only
        /// when their text color is a system color, which is looked up in the theme by its
        /// KnownColor, so explicit custom colors survive. Under default rendering the text color is
        /// passed through unchanged.
        /// </summary>
        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            if (!useDefaultRendering)
            {
                if (!e.Item.Enabled)
                {
                    OC tabResource = ((GC)theme).JB(CL.R);
                    e.TextColor = tabResource.V();
                }
                else
                {
                    Color textColor = e.TextColor;
                    if (textColor.IsSystemColor)
                    {
                        OC tabResource2 = ((GC)theme).JB(e.TextColor.ToKnownColor());
                        e.TextColor = tabResource2.V();
                    }
                }
            }
            base.OnRenderItemText(e);
        }

        /// <summary>
        /// System arrow colors are replaced with the theme's CL.S color; custom arrow colors, and
        /// any arrow under default rendering, keep the incoming value.
        /// </summary>
        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            if (!useDefaultRendering)
            {
                if (e.ArrowColor.IsSystemColor)
                {
                    OC tabResource = ((GC)theme).JB(CL.S);
                    e.ArrowColor = tabResource.V();
                }
            }
            base.OnRenderArrow(e);
        }

        /// <summary>
        /// LL.B and default rendering use the base button background; every other style draws a
        /// themed toolbar button part, and the drop-down button override below follows the same
        /// rule.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (style != LL.B && !useDefaultRendering)
            {
                DrawButtonBackground(e);
            }
            else
            {
                base.OnRenderButtonBackground(e);
            }
        }

        protected override void OnRenderDropDownButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (style != LL.B && !useDefaultRendering)
            {
                DrawButtonBackground(e);
            }
            else
            {
                base.OnRenderDropDownButtonBackground(e);
            }
        }

        /// <summary>
        /// Draws a split button as two visual-style parts plus a separator. The arrow color is CL.S
        /// when the button is enabled and CL.Q when it is disabled.
        /// </summary>
        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (style == LL.B || useDefaultRendering)
            {
                base.OnRenderSplitButtonBackground(e);
                return;
            }
            ToolStripSplitButton toolStripSplitButton = e.Item as ToolStripSplitButton;
            Boolean flag = toolStripSplitButton.RightToLeft == RightToLeft.Yes;
            Color highlightColor;
            if (toolStripSplitButton.Enabled)
            {
                OC tabResource = ((GC)theme).JB(CL.S);
                highlightColor = tabResource.V();
            }
            else
            {
                OC tabResource2 = ((GC)theme).JB(CL.Q);
                highlightColor = tabResource2.V();
            }
            // In right-to-left layout the drop-down half uses the SplitButton part and the main
            // half the DropDownButton part; left-to-right uses SplitButtonDropDown and
            // SplitButton.
            VisualStyleElement element = flag
                                             ? VisualStyleElement.ToolBar.SplitButton.Normal
                                             : VisualStyleElement.ToolBar.SplitButtonDropDown.Normal;
            VisualStyleElement element2 = flag
                                              ? VisualStyleElement.ToolBar.DropDownButton.Normal
                                              : VisualStyleElement.ToolBar.SplitButton.Normal;
            // Rectangle is a struct, so the 2-pixel widening on each side in right-to-left layout
            // changes only this local copy, not the button's bounds.
            Rectangle buttonBounds = toolStripSplitButton.ButtonBounds;
            if (flag)
            {
                buttonBounds.Inflate(2, 0);
            }
            // The main half is drawn first, then the drop-down half, then the splitter, so later
            // parts paint over earlier ones where their bounds overlap.
            DrawThemeBackground(SL.X, e.Graphics, buttonBounds, element2.Part, GetSplitButtonState(toolStripSplitButton));
            DrawThemeBackground(SL.X, e.Graphics, toolStripSplitButton.DropDownButtonBounds, element.Part, GetDropDownButtonState(toolStripSplitButton));
            // Passing true selects the horizontal separator element in DrawSeparator.
            DrawSeparator(e.Graphics, toolStripSplitButton, toolStripSplitButton.SplitterBounds, true);
            // The arrow is drawn here only in right-to-left layout or when a background image is
            // set; otherwise this method makes no arrow call.
            if (flag || toolStripSplitButton.BackgroundImage != null)
            {
                DrawArrow(new ToolStripArrowRenderEventArgs(e.Graphics, toolStripSplitButton,
                                                            toolStripSplitButton.DropDownButtonBounds, highlightColor,
                                                            System.Windows.Forms.ArrowDirection.Down));
            }
        }

        /// <summary>
        /// LL.B and default rendering keep the base menu item background; other styles go through
        /// DrawMenuItemBackground, which can still fall back to the base.
        /// </summary>
        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            if (style != LL.B && !useDefaultRendering)
            {
                DrawMenuItemBackground(e);
            }
            else
            {
                base.OnRenderMenuItemBackground(e);
            }
        }

        /// <summary>
        /// Only LL.A draws a themed separator, covering the item's full local rectangle and
        /// honoring the vertical flag; all other styles use the base separator.
        /// </summary>
        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            if (style == LL.A)
            {
                DrawSeparator(e.Graphics, e.Item, new Rectangle(Point.Empty, e.Item.Size), e.Vertical);
            }
            else
            {
                base.OnRenderSeparator(e);
            }
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            ToolStrip toolStrip = e.ToolStrip;
            Rectangle affectedBounds = e.AffectedBounds;
            // A strip with a non-system back color or a background image returns here and gets no
            // background from this renderer, not even the base one. The remaining branches are
            // tested in order: status strip, any drop-down, menu strip, then everything else.
            if (!HasSystemBackground(toolStrip))
            {
                return;
            }
            // Status strips draw the SL.U theme part for LL.A or under default rendering;
            // otherwise they get the base background.
            if (toolStrip is StatusStrip)
            {
                if (style == LL.A || useDefaultRendering)
                {
                    DrawThemeBackground(SL.U, e.Graphics, affectedBounds, 0, 0);
                }
                else
                {
                    base.OnRenderToolStripBackground(e);
                }
            }
            else if (toolStrip.IsDropDown)
            {
                // Drop-downs are filled with the theme.YE color unless default rendering is on;
                // the using block disposes the brush right after the fill.
                if (!useDefaultRendering)
                {
                    using (SolidBrush solidBrush = new SolidBrush(theme.YE.V()))
                    {
                        e.Graphics.FillRectangle(solidBrush, affectedBounds);
                    }
                }
                else
                {
                    base.OnRenderToolStripBackground(e);
                }
            }
            else if (toolStrip is MenuStrip)
            {
                // Menu strips are filled with the theme's CL.EB color only for LL.A without
                // default rendering.
                if (style == LL.A && !useDefaultRendering)
                {
                    using (SolidBrush solidBrush = new SolidBrush(((GC)theme).JB(CL.EB).V()))
                    {
                        e.Graphics.FillRectangle(solidBrush, affectedBounds);
                    }
                }
                else
                {
                    base.OnRenderToolStripBackground(e);
                }
            }
            else if (style == LL.A && !useDefaultRendering)
            {
                DrawThemeBackground(SL.X, e.Graphics, affectedBounds, 0, 0);
            }
            else
            {
                base.OnRenderToolStripBackground(e);
            }
        }

        protected override void OnRenderToolStripStatusLabelBackground(ToolStripItemRenderEventArgs e)
        {
            base.OnRenderToolStripStatusLabelBackground(e);
        }

        /// <summary>
        /// Paints a toolbar button part over the item's whole local rectangle, passing the state
        /// from GetItemState as the integer state id.
        /// </summary>
        private void DrawButtonBackground(ToolStripItemRenderEventArgs args)
        {
            ToolStripItem item = args.Item;
            ToolBarState toolBarState = GetItemState(item);
            VisualStyleElement button = VisualStyleElement.ToolBar.Button.Normal;
            DrawThemeBackground(SL.X, args.Graphics, new Rectangle(0, 0, item.Width, item.Height), button.Part, (Int32) toolBarState);
        }

        private void DrawMenuItemBackground(ToolStripItemRenderEventArgs args)
        {
            ToolStripItem item = args.Item;
            ToolBarState toolBarState = GetItemState(item);
            // Uses the base background when theme.SC is true or the item is in the Normal state,
            // so only non-normal items get the themed part.
            if (theme.SC || toolBarState == ToolBarState.Normal)
            {
                base.OnRenderMenuItemBackground(args);
                return;
            }
            VisualStyleElement button = VisualStyleElement.ToolBar.Button.Normal;
            Rectangle bounds;
            // On a menu strip the part covers the whole item; in a drop-down it starts 2 pixels in
            // from the left and is 3 pixels narrower, leaving 1 pixel clear on the right.
            if (args.ToolStrip is MenuStrip)
            {
                bounds = new Rectangle(0, 0, item.Width, item.Height);
            }
            else
            {
                bounds = new Rectangle(2, 0, item.Width - 3, item.Height);
            }
            DrawThemeBackground(SL.X, args.Graphics, bounds, button.Part, (Int32) toolBarState);
        }

        /// <summary>
        /// Maps vertical=true to the SeparatorHorizontal element and false to SeparatorVertical,
        /// and draws it in the item's current state.
        /// </summary>
        private void DrawSeparator(Graphics graphics, ToolStripItem item, Rectangle bounds, Boolean vertical)
        {
            ToolBarState toolBarState = GetItemState(item);
            VisualStyleElement element =
                vertical
                    ? VisualStyleElement.ToolBar.SeparatorHorizontal.Normal
                    : VisualStyleElement.ToolBar.SeparatorVertical.Normal;
            DrawThemeBackground(SL.X, graphics, bounds, element.Part, (Int32) toolBarState);
        }

        /// <summary>
        /// Takes the device context of the Graphics and passes it, with the part, state and
        /// converted bounds, to theme.XE. The finally block releases the context so the Graphics
        /// object can be used again even if the call throws. Every themed draw in this class goes
        /// through here.
        /// </summary>
        private void DrawThemeBackground(SL.PL themePart, Graphics graphics, Rectangle bounds, Int32 partId, Int32 stateId)
        {
            IntPtr hdc = graphics.GetHdc();
            try
            {
                theme.XE(themePart.F, hdc, partId, stateId, RD.H(bounds));
            }
            catch
            {
            }
            finally
            {
                // ReleaseHdc is called only when a non-zero handle was obtained.
                if (hdc != IntPtr.Zero)
                {
                    graphics.ReleaseHdc(hdc);
                }
            }
        }

        /// <summary>
        /// True only when the control's back color is a system color and it has no background
        /// image.
        /// </summary>
        private Boolean HasSystemBackground(Control control)
        {
            return control.BackColor.IsSystemColor && control.BackgroundImage == null;
        }

        /// <summary>
        /// The int cast matches the state id parameter of DrawThemeBackground; this wrapper covers
        /// the main half and the next one the drop-down half.
        /// </summary>
        private Int32 GetSplitButtonState(ToolStripSplitButton button)
        {
            return (Int32) GetSplitButtonPartState(button, false);
        }

        private Int32 GetDropDownButtonState(ToolStripSplitButton button)
        {
            return (Int32) GetSplitButtonPartState(button, true);
        }

        /// <summary>
        /// Null gives Normal and a disabled button gives Disabled. The drop-down half is Pressed
        /// when either half is pressed and Hot when either half is selected, while the main half
        /// reacts only to its own flags. So pressing only the arrow shows the drop-down part
        /// pressed and the main part normal or hot.
        /// </summary>
        private ToolBarState GetSplitButtonPartState(ToolStripSplitButton button, Boolean dropDownPart)
        {
            ToolBarState result = ToolBarState.Normal;
            if (button != null)
            {
                if (!button.Enabled)
                {
                    return ToolBarState.Disabled;
                }
                if (dropDownPart)
                {
                    if (button.DropDownButtonPressed || button.ButtonPressed)
                    {
                        return ToolBarState.Pressed;
                    }
                    if (!button.DropDownButtonSelected && !button.ButtonSelected)
                    {
                        return result;
                    }
                    return ToolBarState.Hot;
                }
                else
                {
                    if (button.ButtonPressed)
                    {
                        return ToolBarState.Pressed;
                    }
                    if (button.ButtonSelected)
                    {
                        result = ToolBarState.Hot;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Precedence is Checked (ToolStripButton only), then Pressed, then Hot, then Disabled,
        /// then Normal. Disabled is only stored in result, so a disabled item that is selected
        /// reports Hot and a disabled checked button reports Checked.
        /// </summary>
        private ToolBarState GetItemState(ToolStripItem item)
        {
            ToolBarState result = ToolBarState.Normal;
            if (item != null)
            {
                if (!item.Enabled)
                {
                    result = ToolBarState.Disabled;
                }
                if (item is ToolStripButton && ((ToolStripButton) item).Checked)
                {
                    return ToolBarState.Checked;
                }
                if (item.Pressed)
                {
                    return ToolBarState.Pressed;
                }
                if (item.Selected)
                {
                    result = ToolBarState.Hot;
                }
            }
            return result;
        }
    }
}
