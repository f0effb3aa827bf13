/*
 * Provides a scrollable rack editor control that hands all rack and slot storage to a
 * RackViewModel and handles painting, scrolling and mouse input itself. Mouse positions are turned
 * into content coordinates by adding the scroll offset, then passed to the view model's hit tests.
 * A left-button drag moves a module one slot at a time toward the cursor. Any other button opens a
 * context menu built from the rack and slot under the cursor. Changes that add or remove racks or
 * custom modules raise OnNumUnassignedModulesChanged with the view model's new count.
 */
using ZenraRo.VTSystem.ManualGUI.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Database;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing;
using System;
using System.Drawing;
using System.Windows.Forms;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog
{
   public class RackView : PictureBox
   {
      public delegate void NumUnassignedModulesChangedEventHandler(int numUnassignedModules);

      #region Fields
      /// <summary>
      /// Raised after adding or removing a rack and after inserting or removing a custom module. It
      /// is not raised for drags or for edits of an existing custom module.
      /// </summary>
      public event NumUnassignedModulesChangedEventHandler OnNumUnassignedModulesChanged;

      private readonly RackViewModel mRackViewModel;
      private readonly ScrollBar mScrollBar;

      /// <summary>
      /// Holds the slot that currently contains the module being dragged. It follows the module
      /// from slot to slot during MouseMove and is null when no drag is in progress.
      /// </summary>
      private PositioningSlot mDraggedSlot;

      /// <summary>
      /// Horizontal scroll in pixels. Painting subtracts it, and every hit test adds it to the
      /// mouse X coordinate.
      /// </summary>
      private int mDrawingOffset;
      /// <summary>
      /// Holds the hovered slot, but only when that slot contains a module; otherwise it is null.
      /// </summary>
      private PositioningSlot mHighlitSlot;
      private double mScrollBarFactor;

      /// <summary>
      /// Both selections are set only when a non-left button is pressed. The context-menu handlers
      /// then act on them.
      /// </summary>
      private PositioningRack mSelectedRack;
      private PositioningSlot mSelectedSlot;

      private System.ComponentModel.IContainer components = null;
      #endregion

      #region Public
      public int NumberOfRacks
      {
         get { return mRackViewModel.NumberOfRacks; }
      }

      public int NumberOfUnassignedModules
      {
         get { return mRackViewModel.NumberOfUnassignedModules; }
      }

      public Database.VTSInfo.VTRackInfoProvider RackInfo
      {
         get { return mRackViewModel.GetCurrentRackInfo(); }
         // Replacing the rack info can change the content width, so the scrollbar is recalculated.
         // The setter does not repaint.
         set
         {
            mRackViewModel.SetRackInfo(value);
            UpdateScrollbar();
         }
      }

      public RackView()
      {
         InitializeComponent();

         //init viewmodel
         mRackViewModel = new RackViewModel();
         // The scrollbar starts disabled. UpdateScrollbar enables and shows it once the content
         // becomes wider than the control.
         mScrollBar = new HScrollBar();
         Controls.Add(mScrollBar);
         mScrollBar.Dock = DockStyle.Bottom;
         mScrollBar.Enabled = false;
         mScrollBar.ValueChanged += mScrollBar_ValueChanged;

         BorderStyle = BorderStyle.FixedSingle;
         SizeChanged += RackView_SizeChanged;
         MouseDown += RackView_MouseDown;
         MouseMove += RackView_MouseMove;
         MouseUp += RackView_MouseUp;
      }

      /// <summary>
      /// numSlots is passed straight to the view model. The scrollbar is recalculated before the
      /// repaint because the content has grown.
      /// </summary>
      public void AddRack(int numSlots)
      {
         //add 6- or 12-module rack
         mRackViewModel.AddRack(numSlots);

         UpdateScrollbar();

         Refresh();

         if (OnNumUnassignedModulesChanged != null)
            OnNumUnassignedModulesChanged(mRackViewModel.NumberOfUnassignedModules);
      }

      protected override void OnPaint(PaintEventArgs e)
      {
         // draw all
         Interfaces.IGraphics g = new GraphicsWrapperGDI(e.Graphics);
         g.SetupSmoothing();
         g.Clear(Color.White);
         // The shift lets the view model draw in unscrolled content coordinates.
         g.TranslateTransform(-mDrawingOffset, 0);

         PositioningSlot highlitSlot = mHighlitSlot;
         // During a drag, the dragged slot is highlighted in place of the hovered one.
         if (mDraggedSlot != null)
            highlitSlot = mDraggedSlot;

         mRackViewModel.Draw(g, highlitSlot);
      }

      private void RackView_SizeChanged(object sender, EventArgs e)
      {
         UpdateScrollbar();
         // A new blank bitmap the size of the control is assigned as the background image on every
         // resize.
         BackgroundImage = new Bitmap(Width, Height);
      }

      /// <summary>
      /// Example: with content 1000 pixels wide and the control 600 wide, Maximum is 400,
      /// SmallChange 50 and LargeChange 200. A WinForms scrollbar can only be moved to Maximum −
      /// LargeChange + 1 (201) by the user, so the factor 400/200 = 2 stretches that range to cover
      /// the full 400-pixel overflow.
      /// </summary>
      private void UpdateScrollbar()
      {
         if (mRackViewModel.ContentWidth < Width)
         {
            // When everything fits, the offset is reset so the content is drawn from its left
            // edge.
            mDrawingOffset = 0;
            mScrollBar.Enabled = false;
            mScrollBar.Visible = false;
         }
         else
         {
            mScrollBar.Enabled = true;
            mScrollBar.Visible = true;
            mScrollBar.Maximum = mRackViewModel.ContentWidth - Width;
            mScrollBar.SmallChange = mScrollBar.Maximum / 8;
            mScrollBar.LargeChange = mScrollBar.Maximum / 2;
            mScrollBarFactor = (double)mScrollBar.Maximum / (mScrollBar.Maximum - mScrollBar.LargeChange);
         }
      }

      private void mScrollBar_ValueChanged(object sender, EventArgs e)
      {
         // The result is truncated toward zero. In the example above, a Value of 100 gives an
         // offset of 200.
         mDrawingOffset = (int)(mScrollBar.Value * mScrollBarFactor);
         Refresh();
      }

      private void RackView_MouseDown(object sender, MouseEventArgs e)
      {
         // A left press starts a drag only on a slot that holds a module, and never for a module
         // whose type is VT6000. Custom modules with the 6000 name have type Custom and can still
         // be dragged.
         if (e.Button == MouseButtons.Left)
         {
            mDraggedSlot = mRackViewModel.FindSlotAtPos(new Point(e.X + mDrawingOffset, e.Y));
            if ((mDraggedSlot != null) && (mDraggedSlot.Module == null))
               mDraggedSlot = null;

            if (mDraggedSlot != null && mDraggedSlot.Module.Type == ModuleType.VT6000)
               mDraggedSlot = null;

            if (mDraggedSlot != null)
               Cursor = Cursors.SizeWE;
            // Repainting right away makes the dragged slot appear highlighted.
            Refresh();
         }
         else
         {
            // Every button other than left, including middle, takes this context-menu path.
            mSelectedRack = mRackViewModel.FindRackAtPos(new Point(e.X + mDrawingOffset, e.Y));
            mSelectedSlot = mRackViewModel.FindSlotAtPos(new Point(e.X + mDrawingOffset, e.Y));
            ShowContextMenu(e.Location);
         }
      }

      private void RackView_MouseMove(object sender, MouseEventArgs e)
      {
         bool refresh = false;

         //find slot under cursor
         PositioningSlot slotUnderCursor = mRackViewModel.FindSlotAtPos(new Point(e.X + mDrawingOffset, e.Y));
         if (mDraggedSlot != null)
            Cursor = Cursors.SizeWE;
         else if ((slotUnderCursor != null) && (slotUnderCursor.Module != null))
            Cursor = Cursors.Hand;
         else
            Cursor = Cursors.Default;

         // The control repaints only when the highlighted slot changed or a module actually moved.
         PositioningSlot lastHighlit = mHighlitSlot;
         //highlight found slot
         if ((slotUnderCursor != null) && (slotUnderCursor.Module != null))
         {
            mHighlitSlot = slotUnderCursor;
         }
         else
         {
            mHighlitSlot = null;
         }

         if (mHighlitSlot != lastHighlit)
            refresh = true;

         //if something is dragged move the module in the slots list
         if ((mDraggedSlot != null) && (slotUnderCursor != null) && (slotUnderCursor != mDraggedSlot))
         {
            Cursor = Cursors.SizeWE;
            //number of slots to move over
            int numSlots = Math.Abs(mRackViewModel.Slots.IndexOf(slotUnderCursor) - mRackViewModel.Slots.IndexOf(mDraggedSlot));

            //move module stepwise
            for (int i = 0; i < numSlots; i++)
            {
               //calc direction and move
               PositioningSlot neighborSlot = slotUnderCursor;
               int draggedIndex = mRackViewModel.Slots.IndexOf(mDraggedSlot);
               int foundIndex = mRackViewModel.Slots.IndexOf(slotUnderCursor);
               if (foundIndex > draggedIndex + 1)
                  neighborSlot = mRackViewModel.Slots[draggedIndex + 1];
               if (foundIndex < draggedIndex - 1)
                  neighborSlot = mRackViewModel.Slots[draggedIndex - 1];

               bool moveRight = mRackViewModel.Slots.IndexOf(neighborSlot) > mRackViewModel.Slots.IndexOf(mDraggedSlot);
               // When MoveModule refuses a step, the drag stays in the slot reached so far, and
               // the following mouse moves try again.
               if (!mRackViewModel.MoveModule(mDraggedSlot, neighborSlot, moveRight)) //exit if no free slot available
                  break;

               // The dragged reference follows the module into its new slot, so the next step's
               // indices are measured from there.
               mDraggedSlot = neighborSlot;

               refresh = true;
            }
         }
         if (refresh)
            Refresh();
      }

      private void RackView_MouseUp(object sender, MouseEventArgs e)
      {
         //if something is dragged drop it at the current position if possible
         if (mDraggedSlot != null)
         {
            PositioningSlot slotUnderCursor = mRackViewModel.FindSlotAtPos(new Point(e.X + mDrawingOffset, e.Y));
            // Releasing over an empty slot moves the module there directly. Otherwise the drag
            // ends where the stepwise moves left it.
            if ((slotUnderCursor != null) && (slotUnderCursor.Module == null))
            {
               slotUnderCursor.Module = mDraggedSlot.Module;
               mDraggedSlot.Module = null;
               Refresh();
            }
            // The drag is cleared for any button. The final Refresh removes the drag highlight.
            mDraggedSlot = null;
         }
         Refresh();
      }

      /// <summary>
      /// Nothing happens when the view model reports no free slot. Otherwise that slot is selected
      /// and the normal insert dialog runs on it.
      /// </summary>
      public void AddCustomModule()
      {
         var freeSlot = mRackViewModel.GetFreeSlot();
         if (freeSlot != null)
         {
            mSelectedSlot = freeSlot;
            OnInsertCustomModule(this, null);
         }
      }

      public bool CanAddModule()
      {
         return (mRackViewModel.GetFreeSlot() != null);
      }

      private void OnAddRack12(object sender, EventArgs e)
      {
         AddRack(12);
      }

      private void OnAddRack6(object sender, EventArgs e)
      {
         AddRack(6);
      }

      /// <summary>
      /// The dialog is preloaded with the current name. Choices 0 and 1 replace the module through
      /// remove-then-insert with a fixed name, while any other choice only renames the module in
      /// place.
      /// </summary>
      private void OnEditCustomModule(object sender, EventArgs e)
      {
         if ((mSelectedSlot == null) || (mSelectedSlot.Module == null))
            return;

         var dlg = new AddCustomModuleDialog(mSelectedSlot.Module.Name);
         if (dlg.ShowDialog() == DialogResult.OK)
         {
            switch (dlg.SelectedIndex)
            {
               case 0:
                  mRackViewModel.RemoveCustomModule(mSelectedSlot);
                  mRackViewModel.InsertCustomModule(mSelectedSlot, FixStrings.VT6000Name);
                  break;
               case 1:
                  mRackViewModel.RemoveCustomModule(mSelectedSlot);
                  mRackViewModel.InsertCustomModule(mSelectedSlot, FixStrings.VTC8920Name);
                  break;
               default:
                  mSelectedSlot.Module.Name = dlg.ModuleName;
                  break;
            }
            Refresh();
         }
      }

      private void OnInsertCustomModule(object sender, EventArgs e)
      {
         // Inserting is allowed only into an empty selected slot, which keeps an existing module
         // from being overwritten.
         if ((mSelectedSlot == null) || (mSelectedSlot.Module != null))
            return;

         var dlg = new AddCustomModuleDialog(null);
         if (dlg.ShowDialog() == DialogResult.OK)
         {
            switch (dlg.SelectedIndex)
            {
               case 0:
                  mRackViewModel.InsertCustomModule(mSelectedSlot, FixStrings.VT6000Name);
                  break;
               case 1:
                  mRackViewModel.InsertCustomModule(mSelectedSlot, FixStrings.VTC8920Name);
                  break;
               default:
                  mRackViewModel.InsertCustomModule(mSelectedSlot, dlg.ModuleName);
                  break;
            }
            Refresh();
            if (OnNumUnassignedModulesChanged != null)
               OnNumUnassignedModulesChanged(mRackViewModel.NumberOfUnassignedModules);
         }
      }

      private void OnRemoveCustomModule(object sender, EventArgs e)
      {
         // Only modules of type Custom can be removed. Other types return without any change.
         if ((mSelectedSlot == null) || (mSelectedSlot.Module == null) || (mSelectedSlot.Module.Type != ModuleType.Custom))
            return;
         mRackViewModel.RemoveCustomModule(mSelectedSlot);
         Refresh();
         if (OnNumUnassignedModulesChanged != null)
            OnNumUnassignedModulesChanged(mRackViewModel.NumberOfUnassignedModules);
      }

      private void OnRemoveRack(object sender, EventArgs e)
      {
         if (mSelectedRack == null)
            return;

         mRackViewModel.RemoveRack(mSelectedRack);
         // The selection is cleared because it refers to the rack that was just removed.
         mSelectedRack = null;

         UpdateScrollbar();

         Refresh();

         if (OnNumUnassignedModulesChanged != null)
            OnNumUnassignedModulesChanged(mRackViewModel.NumberOfUnassignedModules);
      }

      /// <summary>
      /// A new menu is built on every click. Rack items appear only over a rack, slot items only
      /// over an empty slot or a Custom module, and the two add-rack items always appear.
      /// </summary>
      private void ShowContextMenu(Point pos)
      {
         var menu = new ContextMenuStrip();
         if (mSelectedRack != null)
         {
            menu.Items.Add(ContextMenuItems.RemoveRack, null, OnRemoveRack);
            menu.Items.Add(new ToolStripSeparator());
         }
         if (mSelectedSlot != null)
         {
            if (mSelectedSlot.Module == null)
            {
               menu.Items.Add(ContextMenuItems.InsertCustomModule, null, OnInsertCustomModule);
               menu.Items.Add(new ToolStripSeparator());
            }
            else if ((mSelectedSlot.Module != null) && (mSelectedSlot.Module.Type == ModuleType.Custom))
            {
               menu.Items.Add(ContextMenuItems.EditCustomModule, null, OnEditCustomModule);
               menu.Items.Add(ContextMenuItems.RemoveCustomModule, null, OnRemoveCustomModule);
               menu.Items.Add(new ToolStripSeparator());
            }
         }

         menu.Items.Add(ContextMenuItems.AddRack6, null, OnAddRack6);
         menu.Items.Add(ContextMenuItems.AddRack12, null, OnAddRack12);

         menu.Show(this, pos);
      }

      protected override void Dispose(bool disposing)
      {
         // components is never assigned in this class, so the base disposal does all the work.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// This only sets the control's Name, inside a layout suspend/resume pair.
      /// </summary>
      private void InitializeComponent()
      {
         this.SuspendLayout();
         // 
         // RackView
         // 
         this.Name = "RackView";
         this.ResumeLayout(false);

      }
      #endregion
   }
}
