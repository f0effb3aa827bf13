/*
 * Describes one rack as an ordered list of slots and paints the rack's frame and label. Its size
 * comes from the fixed slot dimensions: width grows with the slot count, and height is one slot
 * plus 20 pixels. Draw paints only the background frame and the "Rack N" caption; it does not draw
 * the slots in Slots.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog
{
   public class PositioningRack
   {
      #region Fields
      /// <summary>
      /// Slot order in this list sets the rack width through Width. The list itself is exposed
      /// through Slots, so callers can add or remove slots directly.
      /// </summary>
      private readonly List<PositioningSlot> mSlots;

      private Point mPos;
      #endregion

      #region Public

      public int Height
      {
         // Example: with a 160-pixel slot, the rack is 180 pixels high.
         get { return PositioningSlot.Height + 20; }
      }

      public int NumSlots
      {
         get { return mSlots.Count; }
      }

      public Point Pos
      {
         get { return mPos; }
         set { mPos = value; }
      }

      public List<PositioningSlot> Slots
      {
         get { return mSlots; }
      }

      public int Width
      {
         // Example: 12 slots of 34 pixels give 408, and 6 slots give 204.
         get { return mSlots.Count * PositioningSlot.Width; }
      }



      public PositioningRack()
      {
         mSlots = new List<PositioningSlot>();
      }

      /// <summary>
      /// index is zero-based, so index 0 is labelled "Rack 1". The frame starts 5 pixels left of
      /// and above Pos and is 10 pixels wider than the slots, leaving a 5-pixel margin on each
      /// side.
      /// </summary>
      public void Draw(IGraphics g, int index)
      {
         ExtendedGraphics eg = new ExtendedGraphics(g);

         Rectangle r = new Rectangle(mPos.X - 5, mPos.Y - 5, Width + 10, Height);
         using (LinearGradientBrush brush = new LinearGradientBrush(r, ColorPalette.RackBackground1, ColorPalette.RackBackground2, 90))
            eg.FillRoundRectangle(brush, r, 4);

         //outline and rack label
         eg.DrawRoundRectangle(Pens.Black, r, 4);
         // The label is placed one font height plus 6 pixels above Pos, which puts it just above
         // the frame's top edge at Pos.Y - 5.
         g.DrawString("Rack " + (index + 1).ToString(System.Globalization.CultureInfo.InvariantCulture), SystemFonts.DefaultFont, SystemBrushes.ControlText, mPos.X, mPos.Y - SystemFonts.DefaultFont.Height - 6);
      }
      #endregion
   }
}
