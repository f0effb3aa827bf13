/*
 * Paints a single rack slot at a fixed 34×160 pixel size. An empty slot gets only a grey gradient
 * and a border. An occupied slot gets a background that depends on the highlight flag, an optional
 * 18-pixel coloured header band, and the module name written vertically. The header text comes
 * from the module type, except for two custom modules recognised by name, which get their own
 * short labels.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog
{
   public class PositioningSlot
   {
      #region Fields
      /// <summary>
      /// These sizes are shared by every slot and are also used by PositioningRack to compute its
      /// own width and height.
      /// </summary>
      public static readonly int Width = 34;
      public static readonly int Height = 160;

      /// <summary>
      /// Null means the slot is empty. Draw checks this first and takes the early-return path for
      /// empty slots.
      /// </summary>
      private PositioningModule mModule;
      private Point mPos;
      #endregion

      #region Public

      public PositioningSlot(Point pos)
      {
         mPos = pos;
      }

      public PositioningModule Module
      {
         get { return mModule; }
         set { mModule = value; }
      }

      public Point Pos
      {
         get { return mPos; }
         set { mPos = value; }
      }

      /// <summary>
      /// highlight only changes the background gradient of an occupied slot and has no effect on an
      /// empty one. All coordinates are absolute, starting from Pos.
      /// </summary>
      public void Draw(IGraphics g, bool highlight)
      {
         Rectangle rect = new Rectangle(mPos.X, mPos.Y, Width, Height);

         //draw empty module
         if (mModule == null)
         {
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, ColorPalette.EmptySlotBackground1, ColorPalette.EmptySlotBackground2, 90))
               g.FillRectangle(brush, rect);
            g.DrawRectangle(Pens.DimGray, new Rectangle(mPos.X, mPos.Y, Width, Height));
            // Returning here skips all module rendering, so none of the brushes and fonts below
            // are created for empty slots.
            return;
         }

         SolidBrush modBrush = new SolidBrush(ColorPalette.VectorRed);
         Font font = new Font(SystemFonts.DefaultFont.FontFamily, 10, FontStyle.Bold, GraphicsUnit.Pixel);
         StringFormat sf = new StringFormat();
         sf.Alignment = StringAlignment.Center;

         Font labelFont = new Font(FontFamily.GenericSansSerif, 14, GraphicsUnit.Pixel);

         //draw module
         LinearGradientBrush bgBrush;
         // The highlighted and normal cases use different palette pairs, each passed in 2-then-1
         // order to the vertical (90°) gradient.
         if (highlight)
         {
            using (bgBrush = new LinearGradientBrush(rect,
                                                     ColorPalette.ModuleBGBrushHighlight2,
                                                     ColorPalette.ModuleBGBrushHighlight1,
                                                     90))
               g.FillRectangle(bgBrush, rect);
         }
         else
         {
            using (bgBrush = new LinearGradientBrush(rect,
                                                     ColorPalette.ModuleBGBrush2,
                                                     ColorPalette.ModuleBGBrush1,
                                                     90))
               g.FillRectangle(bgBrush, rect);
         }

         // For any non-Custom type, the header shows the enum member name with its first two
         // characters dropped, centred at Pos.X + 17.
         if (mModule.Type != ModuleType.Custom)
         {
            g.FillRectangle(modBrush, new Rectangle(mPos.X, mPos.Y, Width, 18));
            string typeName = mModule.Type.ToString().Substring(2);
            g.DrawString(typeName, font, Brushes.White, mPos.X + Width / 2, mPos.Y + 3, sf);
         }

         // Custom modules get a header only when their name exactly matches one of the two fixed
         // names. Any other custom module is drawn without a header band.
         if ((mModule.Type == ModuleType.Custom) && (mModule.Name == FixStrings.VT6000Name))
         {
            g.FillRectangle(modBrush, new Rectangle(mPos.X, mPos.Y, Width, 18));
            g.DrawString("6000", font, Brushes.White, mPos.X + Width / 2, mPos.Y + 3, sf);
         }
         if ((mModule.Type == ModuleType.Custom) && (mModule.Name == FixStrings.VTC8920Name))
         {
            // This module uses a blue band in place of the red one used for every other header.
            SolidBrush brushBlue = new SolidBrush(ColorPalette.IBBBlue);
            g.FillRectangle(brushBlue, new Rectangle(mPos.X, mPos.Y, Width, 18));
            g.DrawString("8920", font, Brushes.White, mPos.X + Width / 2, mPos.Y + 3, sf);
         }


         // The border is drawn after all fills so that it stays visible on top of the header band.
         g.DrawRectangle(Pens.DimGray, new Rectangle(mPos.X, mPos.Y, Width, Height));

         StringFormat sfVert = new StringFormat();
         sfVert.FormatFlags = StringFormatFlags.DirectionVertical;
         sfVert.Alignment = StringAlignment.Center;
         string name = mModule.Name;

         // Names longer than 15 characters are cut to their first 10 characters plus "...". A
         // 16-character name becomes 13 characters, while names of 11 to 15 characters are kept
         // whole.
         if (name.Length > 15)
            name = name.Substring(0, 10) + "...";

         // The text runs vertically, centred on the slot's vertical midpoint, starting 6 pixels in
         // from the left edge.
         g.DrawString(name, labelFont, SystemBrushes.ControlText, mPos.X + 6, mPos.Y + Height / 2, sfVert);

         modBrush.Dispose();
         font.Dispose();
         sf.Dispose();
      }
      #endregion
   }
}
