/*
 * Displays the ring's nodes as DeviceBox child controls placed on an ellipse. It paints the ring
 * either around the boxes or as lines between them, in a fit mode that follows the panel size or a
 * fixed zoom mode with scrolling. Box geometry comes from the logical ring rectangle times the
 * active factor: mCurrentFit* in fit mode, MSVSettings.Zoom otherwise. Draw applies the same
 * factor as a graphics transform to logical coordinates. Control.Scale works relative to the
 * current scale, so mode changes first undo the previous factor with ResetZoom or ResetFitZoom. A
 * 200 ms timer performs fit rescaling after resizes, and the node context menu maps the clicked
 * box's list index to a Ring.NodesInfo entry and forwards the action to the controller.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using JaldaNex.MOST.SystemViewer.Model;
using JaldaNex.MOST.SystemViewer.Properties;
using Vector.MOST;

namespace JaldaNex.MOST.SystemViewer.GUI
{
using JaldaNex.BasicTypes;
using JaldaNex.Serialization;

    /// <summary>
    /// Keeps the DeviceBox list in the same order as Ring.NodesInfo, so the lookups below treat box
    /// index i as node i.
    /// </summary>
    internal class RingPanel : Panel
    {

        /// <summary>
        /// Settings, ring and database are read from the controller on each access rather than
        /// cached, so the panel sees whatever objects the controller currently holds.
        /// </summary>
        private MSVSettings MSVSettings
        {
            get
            {
                return mController.MSVSettings;
            }
        }
        private Ring Ring
        {
            get
            {
                return mController.Ring;
            }
        }
        private IFCatManager FCatDatabase
        {
            get
            {
                return mController.FCatDatabase;
            }
        }

        /// <summary>
        /// Boxes in ring order. A box's index is its node position and decides its layout angle,
        /// its master or slave icon and the node a menu action targets.
        /// </summary>
        private readonly List<DeviceBox> mBoxesToDraw = new List<DeviceBox>();
        /// <summary>
        /// When false, Draw in customizing mode first redraws only the two segments touching
        /// mDraggingNode before drawing the full line, and then sets it back to true.
        /// </summary>
        private bool mAllLines = true;
        /// <summary>
        /// The 3-pixel width of this pen also enters the AutoScrollMinSize computation, so the
        /// stroke of the ellipse lies inside the scroll area.
        /// </summary>
        private readonly Pen mRingPen = new Pen(Color.DarkRed, 3.0F);
        private readonly MainWindow mMainWindow;
        /// <summary>
        /// Period in milliseconds between checks for a pending fit rescale.
        /// </summary>
        private const int cFitTimerInterval = 200;
        private System.Windows.Forms.Timer mFitTimer = new System.Windows.Forms.Timer();
        private readonly SystemViewer mController;
        private Node mCurrentContextMenuNode;
        private readonly ContextMenuStrip mNodeContextMenuStrip;
        private readonly ToolStripItem mScanToolStripMenuItem;
        private readonly ToolStripItem mNameToolStripMenuItem;
        private readonly ToolStripItem mFBlockToolStripMenuItem;
        private readonly ToolStripItem mOpenStressWindowToolStripMenuItem;
        private readonly ToolStripItem mRegEditorToolStripMenuItem;

        private FileInfo mBackgroundImageFile;
        private Image mBackGround;
        /// <summary>
        /// Logical ellipse bounds at factor 1. CalculateBoxPosition multiplies them by the current
        /// factor, while Draw draws them unscaled under a ScaleTransform.
        /// </summary>
        private Rectangle mRingFrame;
        /// <summary>
        /// Box positions kept for customizing mode, one per box index, refreshed from the live
        /// boxes before the boxes are rebuilt.
        /// </summary>
        private List<Point> mStoredBoxLocations;
        /// <summary>
        /// True while FitTimer_Tick calls Scale, so size changes raised by that scaling do not mark
        /// another fit as pending.
        /// </summary>
        private bool mScaling;
        /// <summary>
        /// Set by external resizes. FitTimer_Tick rescales only while it is true.
        /// </summary>
        private bool mSizeChanged;
        /// <summary>
        /// Reference client size (435 high by 535 wide) that corresponds to fit factor 1.
        /// </summary>
        private int mInitialHeight;
        private int mInitialWidth;
        /// <summary>
        /// Relative factor last passed to Scale for fitting. ResetFitZoom uses its inverse to undo
        /// it.
        /// </summary>
        private float mFitHeight;
        private float mFitWidth;
        /// <summary>
        /// Absolute fit factor relative to the reference size, used for box geometry and the paint
        /// transform in fit mode.
        /// </summary>
        private float mCurrentFitHeight;
        private float mCurrentFitWidth;
        /// <summary>
        /// When true, the next zoom-mode paint sets AutoScrollMinSize and clears the flag.
        /// </summary>
        private bool mUpdateAutoScroll;
        /// <summary>
        /// Customizing mode: boxes keep stored or row-placed positions, and the ring is drawn as
        /// lines between box centres instead of an ellipse.
        /// </summary>
        private bool mCustomizing;
        /// <summary>
        /// Box centres in logical coordinates, with the first centre repeated at the end to close
        /// the ring. Rebuilt by GetPoints.
        /// </summary>
        private PointF[] mPoints;
        private int mDraggingNode;
        /// <summary>
        /// Box index of the last context menu action. It is -1 when the source control is not in
        /// the list, because IndexOf returns -1.
        /// </summary>
        private int mNodeToScan;

        public RingPanel(SystemViewer controller, MainWindow mainWindow, ContextMenuStrip nodeContextMenuStrip)
        {
            mMainWindow = mainWindow;
            mController = controller;
            mNodeContextMenuStrip = nodeContextMenuStrip;

            // The five menu items are found by Name. InitEvents subscribes to each of them, so if
            // the strip lacks one of these names, that field stays null and InitEvents throws a
            // NullReferenceException.
            foreach (ToolStripItem item in mNodeContextMenuStrip.Items)
            {
                if (item.Name.Equals("mScanToolStripMenuItem"))
                {
                    mScanToolStripMenuItem = item;
                }
                else if (item.Name.Equals("mNameToolStripMenuItem"))
                {
                    mNameToolStripMenuItem = item;
                }
                else if (item.Name.Equals("mFBlockToolStripMenuItem"))
                {
                    mFBlockToolStripMenuItem = item;
                }
                else if (item.Name.Equals("mOpenStressWindowToolStripMenuItem"))
                {
                    mOpenStressWindowToolStripMenuItem = item;
                }
                else if (item.Name.Equals("mRegEditorToolStripMenuItem"))
                {
                    mRegEditorToolStripMenuItem = item;
                }
            }

            // UserPaint with double buffering makes OnPaint draw into an off-screen buffer, so the
            // ring and background are shown at once rather than drawn visibly in steps during
            // resizes.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            // Members must be set before ApplyZoomFit, which reads the fit factors and the
            // reference size.
            InitMembers();
            InitEvents();

            ApplyZoomFit();

            // mSizeChanged starts true, so when fit mode is on the first tick fits the layout to
            // the real panel size.
            mFitTimer.Start();
        }

        private void InitMembers()
        {
            BackColor = SystemColors.Window;
            BackgroundImageLayout = ImageLayout.Stretch;
            mFitTimer.Interval = cFitTimerInterval;
            // The rectangle spans 80 to 480 horizontally and 80 to 380 vertically. With 100-pixel
            // boxes centred on it, the outer box edges reach 30 and 530 across and 30 and 430
            // down, inside the 535 by 435 reference size.
            mRingFrame = new Rectangle(80, 80, 400, 300);
            mUpdateAutoScroll = true;
            mInitialHeight = 435;
            mInitialWidth = 535;
            mFitHeight = 1.0F;
            mFitWidth = 1.0F;
            mCurrentFitHeight = 1.0F;
            mCurrentFitWidth = 1.0F;
            mSizeChanged = true;
        }

        private void InitEvents()
        {
            Resize += OnResize;
            SizeChanged += OnSizeChanged;

            // mFitTimer is set to null once ReleaseEvents has disposed it, hence the check.
            if (mFitTimer != null)
            {
                mFitTimer.Tick += FitTimer_Tick;
            }

            mNodeContextMenuStrip.Opening += NodeContextMenuStrip_Opening;
            mNodeContextMenuStrip.Closed += NodeContextMenuStrip_Closed;

            mScanToolStripMenuItem.Click += ScanToolStripMenuItem_Click;
            mNameToolStripMenuItem.Click += NameToolStripMenuItem_Click;
            mFBlockToolStripMenuItem.Click += FBlockToolStripMenuItem_Click;
            mOpenStressWindowToolStripMenuItem.Click += StressWindowToolStripMenuItem_Click;
            mRegEditorToolStripMenuItem.Click += RegEditorToolStripMenuItem_Click;
        }

        protected override void Dispose(bool disposing)
        {
            // Handlers are detached and the timer disposed only on explicit disposal, so no tick
            // or menu click reaches the panel after that.
            if (disposing)
            {
                ReleaseEvents();
            }
            base.Dispose(disposing);
        }

        private void ReleaseEvents()
        {
            Resize -= OnResize;
            SizeChanged -= OnSizeChanged;

            // Disposing the timer and nulling the field makes a second call skip this block.
            if (mFitTimer != null)
            {
                mFitTimer.Tick -= FitTimer_Tick;
                mFitTimer.Dispose();
                mFitTimer = null;
            }

            mNodeContextMenuStrip.Opening -= NodeContextMenuStrip_Opening;
            mNodeContextMenuStrip.Closed -= NodeContextMenuStrip_Closed;

            mScanToolStripMenuItem.Click -= ScanToolStripMenuItem_Click;
            mNameToolStripMenuItem.Click -= NameToolStripMenuItem_Click;
            mFBlockToolStripMenuItem.Click -= FBlockToolStripMenuItem_Click;
            mOpenStressWindowToolStripMenuItem.Click -= StressWindowToolStripMenuItem_Click;
            mRegEditorToolStripMenuItem.Click -= RegEditorToolStripMenuItem_Click;
        }

        private void OnResize(object sender, EventArgs e)
        {
            // The background bitmap is stored pre-scaled to the panel size, so each resize reloads
            // it from the file and rescales it to the new Size.
            if (mBackgroundImageFile != null)
            {
                SetBackgroundImageFile(mBackgroundImageFile);
            }
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            // Only size changes from outside schedule a fit. Changes caused by Scale inside
            // FitTimer_Tick are ignored.
            if (!mScaling)
            {
                mSizeChanged = true;
            }
        }

        /// <summary>
        /// Recomputes a uniform fit factor from the panel size and applies only the change since
        /// the last fit. Example: from factor 1, a panel 1070 wide by 870 high gives min(870/435,
        /// 1070/535) = 2, so Scale(2, 2) runs. Shrinking back to 535 by 435 gives factor 1, so
        /// mFitHeight = 1/2 and Scale(0.5, 0.5) runs.
        /// </summary>
        private void FitTimer_Tick(object sender, EventArgs e)
        {
            if ((!MSVSettings.Fit) || (!mSizeChanged))
                return;
            // Guards the divisions below.
            if ((mInitialWidth == 0) || (mInitialHeight == 0))
                return;
            mScaling = true;
            float fitHeight = (float)Height / (float)mInitialHeight;
            float fitWidth = (float)Width / (float)mInitialWidth;
            // The smaller ratio is used for both axes, so the ring keeps its aspect ratio and fits
            // in both dimensions.
            fitHeight = Math.Min(fitHeight, fitWidth);
            fitWidth = fitHeight;
            mFitHeight = fitHeight / mCurrentFitHeight;
            mFitWidth = fitWidth / mCurrentFitWidth;
            mCurrentFitHeight = fitHeight;
            mCurrentFitWidth = fitWidth;
            SizeF factor = new SizeF(mFitWidth, mFitHeight);
            Scale(factor);
            // Boxes are re-placed from the ellipse formula with the new mCurrentFit factors, and
            // their icons are re-laid out to the box sizes that Scale produced.
            if (mBoxesToDraw != null)
            {
                int ind = 0;
                int count = mBoxesToDraw.Count;
                foreach (Control box in mBoxesToDraw)
                {
                    box.Location = CalculateBoxPosition(count, ind++, box.Size);
                    CalculateAndSetIconSizeAndPosition(box);
                }
            }
            mScaling = false;
            mSizeChanged = false;
        }

        /// <summary>
        /// Loads the image file and keeps a copy resized to the panel's current Size, so OnPaint
        /// can copy pixels one to one from the clip rectangle. The previous image is disposed
        /// first, and the temporary full-size bitmap is disposed once the copy exists.
        /// </summary>
        public void SetBackgroundImageFile(FileInfo backgroundImage)
        {
            if (mBackGround != null)
            {
                mBackGround.Dispose();
            }
            // A separate FileInfo is kept so that OnResize can reload from the same path.
            mBackgroundImageFile = new FileInfo(backgroundImage.FullName);
            Bitmap tmpImage = new Bitmap(backgroundImage.FullName);
            mBackGround = new Bitmap(tmpImage, Size);
            tmpImage.Dispose();
        }

        /// <summary>
        /// Resets the layout for a new measurement. It stores customizing positions, resets the fit
        /// factors to the current size ratio, re-applies fit or zoom, removes all boxes and
        /// repaints. Boxes can then be rebuilt by UpdateGUINodes or added by CheckNumberOfBoxes.
        /// </summary>
        public void InitMeasurement()
        {
            if (mCustomizing)
            {
                // Existing entries are overwritten in place and extra boxes appended, so the list
                // ends with at least one entry per current box. Older entries beyond the box count
                // are kept.
                if (mStoredBoxLocations == null)
                {
                    mStoredBoxLocations = new List<Point>();
                }
                if (mBoxesToDraw != null)
                {
                    int index = 0;
                    foreach (DeviceBox box in mBoxesToDraw)
                    {
                        if (index < mStoredBoxLocations.Count)
                        {
                            // Point is a struct, so the copy is modified and then written back
                            // into the list.
                            Point p = mStoredBoxLocations[index];
                            p.X = box.Location.X;
                            p.Y = box.Location.Y;
                            mStoredBoxLocations[index] = p;
                        }
                        else
                        {
                            mStoredBoxLocations.Add(new Point(box.Location.X, box.Location.Y));
                        }
                        index++;
                    }
                }
            }
            mInitialHeight = 435;
            mInitialWidth = 535;

            // Unlike FitTimer_Tick, the two ratios are kept separately here rather than reduced to
            // their minimum.
            mFitHeight = (float)Height / (float)mInitialHeight;
            mFitWidth = (float)Width / (float)mInitialWidth;
            mCurrentFitHeight = mFitHeight;
            mCurrentFitWidth = mFitWidth;

            ApplyZoomFit();
            ClearControl();
            // The next zoom-mode paint then recomputes AutoScrollMinSize.
            mUpdateAutoScroll = true;
            Refresh();
        }

        /// <summary>
        /// Re-applies whichever mode the settings hold, using the stored fit factors or the stored
        /// zoom.
        /// </summary>
        private void ApplyZoomFit()
        {
            if (MSVSettings.Fit)
            {
                ApplyFit();
            }
            else
            {
                ApplyZoomFactor(MSVSettings.Zoom);
            }
        }

        /// <summary>
        /// Switches to or refreshes fit mode. It undoes the scale currently on the controls (the
        /// last fit step, or the zoom) and then applies the stored fit step again. Example: with
        /// mFitWidth = 2 in fit mode, Scale(0.5) and then Scale(2) leave the controls unchanged.
        /// From zoom 1.5, Scale(1/1.5) runs and then Scale(mFit).
        /// </summary>
        public void ApplyFit()
        {
            SizeF tmp = new SizeF(mFitWidth, mFitHeight);
            // Fit mode sizes the content to the panel, so scrolling is turned off and the minimum
            // scroll area cleared.
            AutoScroll = false;
            AutoScrollMinSize = new Size(0, 0);
            if (MSVSettings.Fit)
            {
                Scale(ResetFitZoom());
            }
            else
            {
                MSVSettings.Fit = true;
                Scale(ResetZoom());
            }
            Scale(tmp);
        }

        /// <summary>
        /// Switches to zoom mode with the given factor. It undoes the current scale, stores Fit =
        /// false and the zoom in the settings, sizes the scroll area, scales the controls by the
        /// zoom and re-places the boxes on the ellipse.
        /// </summary>
        public void ApplyZoomFactor(float zoomFactor)
        {
            if (MSVSettings.Fit)
            {
                // In fit mode the fit factor is first recomputed from the current size as in
                // FitTimer_Tick, and ResetFitZoom then scales by its inverse.
                mFitHeight = (float)Height / (float)mInitialHeight;
                mFitWidth = (float)Width / (float)mInitialWidth;
                mFitHeight = Math.Min(mFitHeight, mFitWidth);
                mFitWidth = mFitHeight;
                mCurrentFitHeight = mFitHeight;
                mCurrentFitWidth = mFitWidth;
                Scale(ResetFitZoom());
            }
            else
            {
                // This uses the zoom still stored in the settings, the previous one, because the
                // new value is written only afterwards.
                Scale(ResetZoom());
            }
            MSVSettings.Fit = false;
            MSVSettings.Zoom = zoomFactor;

            AutoScroll = true;
            if (Ring != null)
            {
                // The scroll area covers the ring rectangle plus the pen stroke at the new zoom:
                // (80 + 400 + 3 - 1) × zoom across and (80 + 300 + 3 - 1) × zoom down. Zoom 1.5
                // gives 723 by 573.
                AutoScrollMinSize = new Size(Convert.ToInt32((mRingFrame.Left + mRingFrame.Width +
                    mRingPen.Width - 1) * MSVSettings.Zoom),
                    Convert.ToInt32((mRingFrame.Top + mRingFrame.Height + mRingPen.Width - 1) * MSVSettings.Zoom));
            }
            // The scroll area is already set here, so Draw must not set it again on the next
            // paint.
            mUpdateAutoScroll = false;
            Scale(new SizeF(zoomFactor, zoomFactor));
            // CalculateBoxPosition reads MSVSettings.Zoom, which now holds the new factor.
            if (mBoxesToDraw != null)
            {
                foreach (DeviceBox box in mBoxesToDraw)
                {
                    Point p = CalculateBoxPosition(mBoxesToDraw.Count,
                        mBoxesToDraw.IndexOf(box), box.Size);
                    box.Location = p;
                }
            }
        }

        /// <summary>
        /// Appends boxes for newly reported nodes without rebuilding existing ones. The box size is
        /// chosen for the new total, and existing boxes are moved to their angle for that total
        /// while their Size stays as is. Each new box gets a base image, a master or slave icon and
        /// a context menu, and is added to the panel.
        /// </summary>
        private void AddBoxesToDraw(int numberOfBoxesToAdd, string imageBackground)
        {
            int numberOfBoxes = mBoxesToDraw.Count + numberOfBoxesToAdd;
            Size newSize = GetBoxSize(numberOfBoxes);
            for (int i = 0; i < mBoxesToDraw.Count; i++)
            {
                Point p = CalculateBoxPosition(numberOfBoxes, i, newSize);
                mBoxesToDraw[i].Location = p;
            }
            for (int i = 0; i < numberOfBoxesToAdd; i++)
            {
                DeviceBox deviceBox = new DeviceBox();
                mBoxesToDraw.Add(deviceBox);
                int position = mBoxesToDraw.IndexOf(deviceBox);
                // The new box's label is its list index. Address, group and name fields stay empty
                // until ChangeNodeBackground fills them.
                Box box = new Box(position.ToString(), "", "", "", "");

                Point newLocation;
                // In customizing mode a new box goes into the top row at x = the sum of (X + 5)
                // over all boxes with Y == 0, including the new one at (0,0). With boxes at (0,0)
                // and (105,0) this gives 5 + 110 + 5 = 120.
                if (mCustomizing)
                {
                    int x = 0;
                    int y = 0;
                    foreach (Control newBoxToDraw in mBoxesToDraw)
                    {
                        if (newBoxToDraw.Location.Y == 0)
                        {
                            x += newBoxToDraw.Location.X + 5;
                        }
                    }
                    newLocation = new Point(x, y);
                }
                else
                {
                    newLocation = CalculateBoxPosition(numberOfBoxes, position, newSize);
                }
                mBoxesToDraw[position].Location = newLocation;
                mBoxesToDraw[position].BackgroundImage = box.CreateBaseBoxImage(imageBackground);
                mBoxesToDraw[position].IsVN = false;

                mBoxesToDraw[position].BackgroundImageLayout = ImageLayout.Stretch;
                mBoxesToDraw[position].Size = newSize;
                mBoxesToDraw[position].Visible = true;
                // This uses the main window's strip property, whereas UpdateGUINodes assigns the
                // strip passed to the constructor.
                mBoxesToDraw[position].ContextMenuStrip = mMainWindow.NodeContextMenuStrip;
                // Position 0 gets the master icon; later positions get the slave icon.
                SetTimingModeIcon(mBoxesToDraw[position], position, BypassMode.Active);
                Controls.Add(mBoxesToDraw[position]);
            }
        }

        /// <summary>
        /// Returns -1 for a box that is not in the list.
        /// </summary>
        public int IndexOfBox(DeviceBox box)
        {
            return mBoxesToDraw.IndexOf(box);
        }

        /// <summary>
        /// Sets the enabled state of the name, stress window and register editor entries for
        /// mCurrentContextMenuNode. The scan and FBlock entries are not changed here, and nothing
        /// happens while no node is selected.
        /// </summary>
        public void UpdateContextMenuEnableStates()
        {
            if (mCurrentContextMenuNode != null)
            {
                // Naming is allowed only for nodes that are neither IsVN nor SecondaryNode.
                bool autodetectEnabled = !mCurrentContextMenuNode.IsVN &&
                    !mCurrentContextMenuNode.SecondaryNode;
                bool bypassEnabled = mController.IsAnyBypassOpened(mCurrentContextMenuNode.ChipType);
                // The register editor also needs a chip type other than Resources.ChipTypeINIC and
                // MSVSettings.CanOpenRegisterEditor to be true.
                bool registerEditorEnabled = mController.IsAnyBypassOpened(mCurrentContextMenuNode.ChipType) && 
                    mCurrentContextMenuNode.ChipType != Resources.ChipTypeINIC && 
                    MSVSettings.CanOpenRegisterEditor;

                mNameToolStripMenuItem.Enabled = autodetectEnabled;
                mOpenStressWindowToolStripMenuItem.Enabled = bypassEnabled;
                mRegEditorToolStripMenuItem.Enabled = registerEditorEnabled;
            }
        }

        /// <summary>
        /// With a background image the erase is skipped, because OnPaint fills the clip rectangle
        /// from the image anyway.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (mBackgroundImageFile == null)
            {
                base.OnPaintBackground(e);
            }
        }

        /// <summary>
        /// With a background image only the image is painted. The ring and lines are drawn only
        /// when no image file is set.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (mBackgroundImageFile == null)
            {
                e.Graphics.SmoothingMode = SmoothingMode.HighQuality;
                Draw(e.Graphics);
            }
            else
            {
                // Source and destination rectangles match because mBackGround has the panel's
                // size, so each pixel is copied unscaled. This relies on SetBackgroundImageFile
                // having run for the current Size.
                e.Graphics.DrawImage(mBackGround, e.ClipRectangle, e.ClipRectangle.X,
                    e.ClipRectangle.Y, e.ClipRectangle.Width, e.ClipRectangle.Height,
                    GraphicsUnit.Pixel);
            }
        }

        /// <summary>
        /// Paints in logical coordinates under a ScaleTransform of the active factor. Outside
        /// customizing it draws an ellipse around mRingFrame once any box exists; in customizing it
        /// draws a closed polyline through the box centres.
        /// </summary>
        private void Draw(Graphics formGraphics)
        {
            if (Ring == null)
            {
                return;
            }
            SolidBrush brush = new SolidBrush(BackColor);
            if (mBackgroundImageFile == null)
            {
                // The fit factors are used only when both are nonzero; otherwise the zoom
                // transform is applied.
                if ((MSVSettings.Fit) && (mCurrentFitWidth != 0) && (mCurrentFitHeight != 0))
                {
                    formGraphics.ScaleTransform(mCurrentFitWidth, mCurrentFitHeight);
                }
                else
                {
                    formGraphics.ScaleTransform(MSVSettings.Zoom, MSVSettings.Zoom);
                }
            }
            if (!mCustomizing)
            {
                if (mBoxesToDraw.Count > 0)
                {
                    // Dividing the scroll offset by the zoom converts it to logical units before
                    // the transform multiplies it back. AutoScrollPosition.X = -150 at zoom 1.5
                    // gives -100 logical, drawn at -150 pixels.
                    formGraphics.DrawEllipse(mRingPen,
                        mRingFrame.Left + AutoScrollPosition.X / MSVSettings.Zoom,
                        mRingFrame.Top + AutoScrollPosition.Y / MSVSettings.Zoom,
                        mRingFrame.Width, mRingFrame.Height);
                    // The first zoom-mode paint after InitMeasurement sets the scroll area with
                    // the same formula as ApplyZoomFactor, then clears the flag so this runs once.
                    if ((!MSVSettings.Fit) && (mUpdateAutoScroll))
                    {
                        mUpdateAutoScroll = false;
                        AutoScroll = true;
                        AutoScrollMinSize = new Size(Convert.ToInt32((mRingFrame.Left + mRingFrame.Width +
                            mRingPen.Width - 1) * MSVSettings.Zoom),
                            Convert.ToInt32((mRingFrame.Top + mRingFrame.Height + mRingPen.Width - 1) *
                            MSVSettings.Zoom));
                    }
                }
            }
            else
            {
                if (mBackgroundImageFile == null)
                {
                    // Returning on an empty list means GetPoints always yields at least two points
                    // here (one box gives its centre twice), as DrawLines requires.
                    if ((mBoxesToDraw == null) || (mBoxesToDraw.Count < 1))
                        return;
                    if (mAllLines)
                    {
                        GetPoints();
                        formGraphics.DrawLines(mRingPen, mPoints);
                    }
                    else
                    {
                        // Partial repaint: the two segments at the dragged node are overdrawn at
                        // their old positions with a 4-pixel pen in the background colour, then
                        // the points are recomputed and the segments drawn at their new positions.
                        Pen fatPen = new Pen(BackColor, 4);
                        if (mDraggingNode == 0)
                        {
                            // For node 0 the previous neighbour is mPoints[Length - 2], the last
                            // box, because the final entry repeats node 0.
                            formGraphics.DrawLine(fatPen, mPoints[mPoints.Length - 2], mPoints[mDraggingNode]);
                            formGraphics.DrawLine(fatPen, mPoints[mDraggingNode], mPoints[mDraggingNode + 1]);
                            GetPoints();
                            formGraphics.DrawLine(mRingPen, mPoints[mPoints.Length - 2], mPoints[mDraggingNode]);
                            formGraphics.DrawLine(mRingPen, mPoints[mDraggingNode], mPoints[mDraggingNode + 1]);
                        }
                        else
                        {
                            formGraphics.DrawLine(fatPen, mPoints[mDraggingNode - 1], mPoints[mDraggingNode]);
                            formGraphics.DrawLine(fatPen, mPoints[mDraggingNode], mPoints[mDraggingNode + 1]);
                            GetPoints();
                            formGraphics.DrawLine(mRingPen, mPoints[mDraggingNode - 1], mPoints[mDraggingNode]);
                            formGraphics.DrawLine(mRingPen, mPoints[mDraggingNode], mPoints[mDraggingNode + 1]);
                        }
                        mAllLines = true;
                    }
                    // The full closed polyline is drawn in every customizing case, after any
                    // partial update.
                    formGraphics.DrawLines(mRingPen, mPoints);
                }
            }
            brush.Dispose();
        }

        /// <summary>
        /// Finds or creates the box's child whose Text is "TimingMode". It sets the master image
        /// for position 0 and the slave or slave-bypass image otherwise, then re-lays out the
        /// icons.
        /// </summary>
        private void SetTimingModeIcon(Control box, int nodePos, BypassMode bypass)
        {
            Control timingMode = null;
            foreach (Control subBox in box.Controls)
            {
                if (subBox.Text == "TimingMode")
                {
                    timingMode = subBox;
                }
            }
            if (timingMode == null)
            {
                timingMode = new Control();
                timingMode.Text = "TimingMode";
                // The main window's box handlers are released before the child is added and
                // initialised again afterwards, so that initialisation runs on the box with its
                // new child present. AddSpyIcon follows the same pattern.
                mMainWindow.ReleaseBoxEventHandlers(box);
                box.Controls.Add(timingMode);
                mMainWindow.InitBoxEventHandlers(box);
            }
            if (nodePos == 0)
            {
                timingMode.BackgroundImage = Resources.master_w;
            }
            else
            {
                // Only BypassMode.Passive selects the bypass image; any other mode shows the plain
                // slave image.
                timingMode.BackgroundImage = (bypass == BypassMode.Passive)
                    ? Resources.slave_bypass_w : Resources.slave_w;
            }
            timingMode.BackgroundImageLayout = ImageLayout.Stretch;
            CalculateAndSetIconSizeAndPosition(box);
        }

        /// <summary>
        /// Places box boxIndex of numberOfBoxes on the ellipse scaled by the active factor, at
        /// angle 360/numberOfBoxes × boxIndex - 90 degrees. Index 0 sits at the top and indices
        /// advance clockwise on screen. The result is the top-left corner after the scroll offset
        /// and centring. Example with factor 1 and four 100×100 boxes: index 0 has centre (280, 80)
        /// and location (230, 30); index 1 at 0 degrees has centre (480, 230) and location (430,
        /// 180).
        /// </summary>
        private Point CalculateBoxPosition(int numberOfBoxes, int boxIndex, Size boxSize)
        {
            PointF boxPosition = new PointF();
            float angleStep = (float)(360.0 / numberOfBoxes);
            float width;
            float height;
            float left;
            float top;
            if (MSVSettings.Fit)
            {
                width = mRingFrame.Width * mCurrentFitWidth;
                height = mRingFrame.Height * mCurrentFitHeight;
                left = mRingFrame.Left * mCurrentFitWidth;
                top = mRingFrame.Top * mCurrentFitHeight;
            }
            else
            {
                width = mRingFrame.Width * MSVSettings.Zoom;
                height = mRingFrame.Height * MSVSettings.Zoom;
                left = mRingFrame.Left * MSVSettings.Zoom;
                top = mRingFrame.Top * MSVSettings.Zoom;
            }
            boxPosition.X = GetCos(angleStep * boxIndex - 90);
            boxPosition.X *= width / 2;
            boxPosition.X += (left + width / 2);
            // AutoScrollPosition is zero or negative, so scrolled content shifts the box with it.
            boxPosition.X += AutoScrollPosition.X;
            boxPosition.Y = GetSin(angleStep * boxIndex - 90);
            boxPosition.Y *= height / 2;
            boxPosition.Y += (top + height / 2);
            boxPosition.Y += AutoScrollPosition.Y;
            boxPosition.X -= boxSize.Width / 2.0f;
            boxPosition.Y -= boxSize.Height / 2.0f;
            // Convert.ToInt32 rounds to the nearest integer with halves going to even, so 230.5
            // becomes 230.
            return new Point(Convert.ToInt32(boxPosition.X), Convert.ToInt32(boxPosition.Y));
        }

        /// <summary>
        /// Converts degrees to radians before calling Math.Sin; GetCos below does the same for
        /// cosine.
        /// </summary>
        private static float GetSin(float angle)
        {
            return (float)Math.Sin(Math.PI * angle / 180);
        }

        private static float GetCos(float angle)
        {
            return (float)Math.Cos(Math.PI * angle / 180);
        }

        /// <summary>
        /// Box centres are converted back to logical coordinates by dividing by the active factor,
        /// because Draw scales them again with its transform. A box at Left 230 and Width 100 with
        /// zoom 2 gives X = (230 + 50) / 2 = 140. The extra last element repeats box 0, so
        /// DrawLines closes the ring.
        /// </summary>
        private void GetPoints()
        {
            mPoints = new PointF[mBoxesToDraw.Count + 1];
            if (mBoxesToDraw.Count > 0)
            {
                foreach (DeviceBox box in mBoxesToDraw)
                {
                    int position = mBoxesToDraw.IndexOf(box);
                    if (MSVSettings.Fit)
                    {
                        mPoints[position].X = ((float)box.Left + ((float)box.Width / 2)) / mCurrentFitWidth;
                        mPoints[position].Y = ((float)box.Top + ((float)box.Height / 2)) / mCurrentFitHeight;
                    }
                    else
                    {
                        mPoints[position].X = ((float)box.Left + ((float)box.Width / 2)) / MSVSettings.Zoom;
                        mPoints[position].Y = ((float)box.Top + ((float)box.Height / 2)) / MSVSettings.Zoom;
                    }
                }
                if (MSVSettings.Fit)
                {
                    mPoints[mBoxesToDraw.Count].X = ((float)mBoxesToDraw[0].Left +
                        ((float)mBoxesToDraw[0].Width / 2)) / mCurrentFitWidth;
                    mPoints[mBoxesToDraw.Count].Y = ((float)mBoxesToDraw[0].Top +
                        ((float)mBoxesToDraw[0].Height / 2)) / mCurrentFitHeight;
                }
                else
                {
                    mPoints[mBoxesToDraw.Count].X = ((float)mBoxesToDraw[0].Left +
                        ((float)mBoxesToDraw[0].Width / 2)) / MSVSettings.Zoom;
                    mPoints[mBoxesToDraw.Count].Y = ((float)mBoxesToDraw[0].Top +
                        ((float)mBoxesToDraw[0].Height / 2)) / MSVSettings.Zoom;
                }
            }
            else
            {
                // With no boxes a single origin point is stored; Draw returns before using it in
                // that case.
                mPoints[0].X = 0;
                mPoints[0].Y = 0;
            }
        }

        /// <summary>
        /// Icon size follows the box size while the active factor cancels out. Height = original
        /// height × factor × (box width / 100 / factor) = original height × box width / 100, and
        /// width likewise uses box height. A 40×30 image in a 50×50 box becomes 20×15; in a 100×100
        /// box it stays 40×30.
        /// </summary>
        private Size CalculateIconSize(Size origSize, Size boxSize)
        {
            float fitHeight;
            float fitWidth;
            float boxHeightFactor;
            float boxWidthFactor;
            if (MSVSettings.Fit)
            {
                boxHeightFactor = (float)boxSize.Width / 100.0f / mCurrentFitWidth;
                boxWidthFactor = (float)boxSize.Height / 100.0f / mCurrentFitHeight;
                fitHeight = (float)(origSize.Height * mCurrentFitHeight * boxHeightFactor);
                fitWidth = (float)(origSize.Width * mCurrentFitWidth * boxWidthFactor);
            }
            else
            {
                boxHeightFactor = (float)boxSize.Width / 100.0f / MSVSettings.Zoom;
                boxWidthFactor = (float)boxSize.Height / 100.0f / MSVSettings.Zoom;
                fitHeight = (float)(origSize.Height * MSVSettings.Zoom * boxHeightFactor);
                fitWidth = (float)(origSize.Width * MSVSettings.Zoom * boxWidthFactor);
            }
            return new Size(Convert.ToInt32(fitWidth), Convert.ToInt32(fitHeight));
        }

        /// <summary>
        /// Sizes and centres the "TimingMode" and "Spy" children found by Text. Each found child
        /// needs a BackgroundImage, which SetTimingModeIcon and AddSpyIcon assign before calling
        /// this.
        /// </summary>
        private void CalculateAndSetIconSizeAndPosition(Control box)
        {
            float xCord = 0;
            float yCord = 0;
            bool existTimingModeControl = false;
            bool existSpyControl = false;
            Control timingMode = null;
            Control spy = null;

            foreach (Control subbox in box.Controls)
            {
                if (subbox.Text == "TimingMode")
                {
                    timingMode = subbox;
                    existTimingModeControl = true;
                }
                if (subbox.Text == "Spy")
                {
                    spy = subbox;
                    existSpyControl = true;
                }
            }

            // With both icons present they sit side by side around the box centre, with a gap of
            // one eighth of the timing icon width on each side. Both use the timing icon's height
            // for vertical centring. For a box 100 wide and a timing icon 40 wide, timing is at x
            // = 50 - 40 - 5 = 5 and spy at x = 50 + 5 = 55.
            if (existTimingModeControl && existSpyControl)
            {
                timingMode.Size = CalculateIconSize(timingMode.BackgroundImage.Size, box.Size);
                xCord = box.Width / 2f - timingMode.Width - (timingMode.Width / 8f);
                yCord = box.Height / 2f - timingMode.Height / 2f;
                timingMode.Location = new Point(Convert.ToInt32(xCord), Convert.ToInt32(yCord));

                spy.Size = CalculateIconSize(spy.BackgroundImage.Size, box.Size);
                xCord = box.Width / 2f + (timingMode.Width / 8f);
                yCord = box.Height / 2f - timingMode.Height / 2f;
                spy.Location = new Point(Convert.ToInt32(xCord), Convert.ToInt32(yCord));
                return;
            }
            // When only one icon exists, it is centred in the box.
            if (existTimingModeControl)
            {
                timingMode.Size = CalculateIconSize(timingMode.BackgroundImage.Size, box.Size);
                xCord = box.Size.Width / 2f - timingMode.Width / 2f;
                yCord = box.Size.Height / 2f - timingMode.Height / 2f;
                timingMode.Location = new Point(Convert.ToInt32(xCord), Convert.ToInt32(yCord));
            }
            if (existSpyControl)
            {
                spy.Size = CalculateIconSize(spy.BackgroundImage.Size, box.Size);
                xCord = box.Size.Width / 2f - spy.Width / 2f;
                yCord = box.Size.Height / 2f - spy.Height / 2f;
                spy.Location = new Point(Convert.ToInt32(xCord), Convert.ToInt32(yCord));
            }
        }

        /// <summary>
        /// Boxes shrink as the ring fills: up to 8 nodes get 100, 9 to 10 get 75, 11 to 14 get 60,
        /// and 15 or more get 50 logical pixels square, times the active factor. 12 nodes at zoom
        /// 1.5 give 90×90.
        /// </summary>
        private Size GetBoxSize(int numberOfBoxes)
        {
            float fitWidth;
            float fitHeight;
            if (MSVSettings.Fit)
            {
                fitWidth = mCurrentFitWidth;
                fitHeight = mCurrentFitHeight;
            }
            else
            {
                fitWidth = MSVSettings.Zoom;
                fitHeight = MSVSettings.Zoom;
            }
            SizeF newSize;
            if (numberOfBoxes <= 8)
            {
                newSize = new SizeF(100.0f * fitWidth, 100.0f * fitHeight);
            }
            else if (numberOfBoxes > 8 && numberOfBoxes <= 10)
            {
                newSize = new SizeF(75.0f * fitWidth, 75.0f * fitHeight);
            }
            else if (numberOfBoxes > 10 && numberOfBoxes <= 14)
            {
                newSize = new SizeF(60.0f * fitWidth, 60.0f * fitHeight);
            }
            else
            {
                newSize = new SizeF(50.0f * fitWidth, 50.0f * fitHeight);
            }
            return new Size(Convert.ToInt32(newSize.Width), Convert.ToInt32(newSize.Height));
        }

        /// <summary>
        /// Inverse of the stored zoom, for undoing the last zoom Scale. ResetFitZoom below does the
        /// same for the last fit step.
        /// </summary>
        private SizeF ResetZoom()
        {
            return new System.Drawing.SizeF(1.0F / MSVSettings.Zoom,
                1.0F / MSVSettings.Zoom);
        }

        private SizeF ResetFitZoom()
        {
            return new System.Drawing.SizeF(1.0F / mFitWidth, 1.0F / mFitHeight);
        }

        /// <summary>
        /// Removes all boxes. It disposes their background images, releases the main window
        /// handlers and removes their icons. It then clears the panel's whole Controls collection,
        /// detaches the menu and empties the list.
        /// </summary>
        private void ClearControl()
        {
            if (mBoxesToDraw != null)
            {
                foreach (DeviceBox box in mBoxesToDraw)
                {
                    if (box.BackgroundImage != null)
                    {
                        box.BackgroundImage.Dispose();
                        box.BackgroundImage = null;
                    }
                    mMainWindow.ReleaseBoxEventHandlers(box);
                    box.Controls.Clear();
                }
                Controls.Clear();
                foreach (DeviceBox box in mBoxesToDraw)
                {
                    box.ContextMenuStrip = null;
                }
                mBoxesToDraw.Clear();
            }
        }

        /// <summary>
        /// Makes sure a box exists for every node, then refreshes the timing icon of each non-IsVN
        /// node from its position and Bypass mode. IsVN boxes keep their icon.
        /// </summary>
        public void UpdateGUIBypass()
        {
            if (Ring == null || Ring.NodesInfo == null)
            {
                return;
            }
            CheckNumberOfBoxes();
            foreach (Node node in Ring.NodesInfo)
            {
                if (!node.IsVN)
                {
                    // Box and icon position both come from the node's index in NodesInfo, matching
                    // box order.
                    SetTimingModeIcon(mBoxesToDraw[Ring.NodesInfo.IndexOf(node)], 
                        Ring.NodesInfo.IndexOf(node), node.Bypass);
                }
            }
        }

        /// <summary>
        /// Updates one box's label and image after a bypass change. Non-active modes show the
        /// position in brackets, such as "[3]", with the "passive" background; Active shows "3"
        /// with "active". Addresses are passed as decimal strings, which ChangeNodeBackground
        /// parses and shows in hex.
        /// </summary>
        public void UpdateGUIBypass(int VNPositionInRing, int positionAdr, BypassMode bypass)
        {
            // Boxes are added first, so the bounds check below sees the full count.
            CheckNumberOfBoxes();
            if (Ring == null || Ring.NodesInfo == null || VNPositionInRing >= mBoxesToDraw.Count 
                || VNPositionInRing < 0 || VNPositionInRing >= Ring.NodesInfo.Count)
            {
                return;
            }
            if (bypass != BypassMode.Active)
            {
                ChangeNodeBackground(VNPositionInRing, 
                    "[" + positionAdr.ToString() + "]",
                    Ring.NodesInfo[VNPositionInRing].NodeAdr.ToString(), 
                    Ring.NodesInfo[VNPositionInRing].GroupAdr.ToString(), "passive",
                    Ring.NodesInfo[VNPositionInRing].Name);
            }
            else
            {
                ChangeNodeBackground(VNPositionInRing, positionAdr.ToString(),
                    Ring.NodesInfo[VNPositionInRing].NodeAdr.ToString(),
                    Ring.NodesInfo[VNPositionInRing].GroupAdr.ToString(), "active",
                    Ring.NodesInfo[VNPositionInRing].Name);
            }
            // The icon uses positionAdr rather than the box index, so positionAdr 0 gives the
            // master icon.
            SetTimingModeIcon(mBoxesToDraw[VNPositionInRing], positionAdr, bypass);
        }

        /// <summary>
        /// Rebuilds all boxes for numberOfBoxes nodes. In customizing mode current positions are
        /// stored and padded first. Then every box is removed and recreated with its index, its
        /// node and group address in hex ("?" for 0, empty when NodesInfo has no entry), the
        /// "active" image, a master or slave icon and the constructor's context menu.
        /// </summary>
        public void UpdateGUINodes(int numberOfBoxes)
        {
            Size newSize = GetBoxSize(numberOfBoxes);
            if (mCustomizing)
            {
                if (mStoredBoxLocations == null)
                {
                    mStoredBoxLocations = new List<Point>();
                }
                if (mBoxesToDraw != null)
                {
                    int index = 0;
                    foreach (DeviceBox box in mBoxesToDraw)
                    {
                        if (index < mStoredBoxLocations.Count)
                        {
                            Point p = mStoredBoxLocations[index];
                            p.X = box.Location.X;
                            p.Y = box.Location.Y;
                            mStoredBoxLocations[index] = p;
                        }
                        else
                        {
                            mStoredBoxLocations.Add(new Point(box.Location.X, box.Location.Y));
                        }
                        index++;
                    }
                }
                // Missing positions are appended as a row starting at (0,0), one box width plus 5
                // apart. With 2 stored, 4 needed and 100-pixel boxes, (0,0) and (105,0) are added.
                int x = 0;
                int y = 0;
                while (mStoredBoxLocations.Count < numberOfBoxes)
                {
                    Point newLocation = new Point(x, y);
                    mStoredBoxLocations.Add(newLocation);
                    x += newSize.Width + 5;
                }
            }
            ClearControl();
            if (mBoxesToDraw == null)
                return;
            for (int i = 0; i < numberOfBoxes; i++)
            {
                mBoxesToDraw.Add(new DeviceBox());
                String tmpNodeAdr = "";
                String tmpGroupAdr = "";
                if (Ring != null && Ring.NodesInfo != null && i < Ring.NodesInfo.Count)
                {
                    tmpNodeAdr = "?";
                    tmpGroupAdr = "?";
                    // Hex formatting makes NodeAdr 256 show as "100".
                    if (Ring.NodesInfo[i].NodeAdr != 0)
                        tmpNodeAdr = Ring.NodesInfo[i].NodeAdr.ToString("X");
                    if (Ring.NodesInfo[i].GroupAdr != 0)
                        tmpGroupAdr = Ring.NodesInfo[i].GroupAdr.ToString("X");
                }
                Box box = new Box(i.ToString(), tmpNodeAdr, tmpGroupAdr, "", "");
                mBoxesToDraw[i].BackgroundImage = box.CreateBaseBoxImage("active");
                mBoxesToDraw[i].IsVN = false;
                // Stored positions are used as they are in customizing mode, so they are not
                // recomputed for zoom or fit.
                Point newLocation = mCustomizing ? mStoredBoxLocations[i] : CalculateBoxPosition(numberOfBoxes, i, newSize);
                mBoxesToDraw[i].Location = newLocation;
                mBoxesToDraw[i].BackgroundImageLayout = ImageLayout.Stretch;
                mBoxesToDraw[i].Size = newSize;
                mBoxesToDraw[i].Visible = true;
                mBoxesToDraw[i].ContextMenuStrip = mNodeContextMenuStrip;
                SetTimingModeIcon(mBoxesToDraw[i], i, BypassMode.Active);
                Controls.Add(mBoxesToDraw[i]);
            }
        }

        /// <summary>
        /// Adds or reuses a "Spy" child on the box at spyPosition, sets the spy image and re-lays
        /// out the icons. Returns when there is no node list, the position exceeds the node count
        /// or no box exists there.
        /// </summary>
        public void AddSpyIcon(int spyPosition)
        {
            if (Ring == null || Ring.NodesInfo == null ||
                Ring.NodesInfo.Count < spyPosition || mBoxesToDraw.Count <= spyPosition)
            {
                return;
            }
            Control spy = null;
            foreach (Control subBox in mBoxesToDraw[spyPosition].Controls)
            {
                if (subBox.Text == "Spy")
                {
                    spy = subBox;
                }
            }
            if (spy == null)
            {
                spy = new Control();
                spy.Text = "Spy";
                mMainWindow.ReleaseBoxEventHandlers(mBoxesToDraw[spyPosition]);
                mBoxesToDraw[spyPosition].Controls.Add(spy);
                mMainWindow.InitBoxEventHandlers(mBoxesToDraw[spyPosition]);
            }
            spy.BackgroundImage = Resources.spy;
            spy.BackgroundImageLayout = ImageLayout.Stretch;
            CalculateAndSetIconSizeAndPosition(mBoxesToDraw[spyPosition]);
        }

        /// <summary>
        /// Removes "Spy" children from the box at spyPosition after releasing the main window
        /// handlers on the spy control itself. Positions without a box are ignored.
        /// </summary>
        public void RemoveSpyIcon(int spyPosition)
        {
            if (mBoxesToDraw.Count == 0 || mBoxesToDraw.Count <= spyPosition)
            {
                return;
            }
            foreach (Control subBox in mBoxesToDraw[spyPosition].Controls)
            {
                if (subBox.Text == "Spy")
                {
                    mMainWindow.ReleaseBoxEventHandlers(subBox);
                    mBoxesToDraw[spyPosition].Controls.Remove(subBox);
                }
            }
        }

        /// <summary>
        /// Replaces a box's image with one labelled with position, node and group address, name
        /// and, for IsVN nodes, a channel text made of "MOST " plus VNChannel. IsVN nodes get the
        /// VN image and all others the base image.
        /// </summary>
        public void ChangeNodeBackground(int index, string position, string address,
            string groupAdr, string imageBackground, string nodeInfo)
        {
            String channel = "";
            if ((Ring != null) && (Ring.NodesInfo != null) &&
                Ring.NodesInfo.Count > index && Ring.NodesInfo[index].IsVN == true)
            {
                channel = ("MOST " + Ring.NodesInfo[index].VNChannel);
            }
            if ((mBoxesToDraw == null) || (index >= mBoxesToDraw.Count))
            {
                return;
            }
            Box box;
            // address and groupAdr must be decimal integer strings, or int.Parse throws
            // FormatException. Nonzero values are shown in hex and zero as "?", so "257" becomes
            // "101".
            if ((int.Parse(address) != 0) && (int.Parse(groupAdr) != 0))
            {
                box = new Box(position, int.Parse(address).ToString("X"),
                    int.Parse(groupAdr).ToString("X"), nodeInfo, channel);
            }
            else if ((int.Parse(address) != 0) && (int.Parse(groupAdr) == 0))
            {
                box = new Box(position, int.Parse(address).ToString("X"), "?",
                    nodeInfo, channel);
            }
            else if ((int.Parse(address) == 0) && (int.Parse(groupAdr) != 0))
            {
                box = new Box(position, "?", int.Parse(groupAdr).ToString("X"), 
                    nodeInfo, channel);
            }
            else
            {
                box = new Box(position, "?", "?", nodeInfo, channel);
            }

            // The old image is disposed before it is replaced.
            if (mBoxesToDraw[index].BackgroundImage != null)
            {
                mBoxesToDraw[index].BackgroundImage.Dispose();
                mBoxesToDraw[index].BackgroundImage = null;
            }
            if ((Ring != null) && (Ring.NodesInfo != null) &&
                Ring.NodesInfo.Count > index && Ring.NodesInfo[index].IsVN == true)
            {
                mBoxesToDraw[index].BackgroundImage = box.CreateVNBoxImage(imageBackground);
                mBoxesToDraw[index].IsVN = true;
            }
            else
            {
                mBoxesToDraw[index].BackgroundImage = box.CreateBaseBoxImage(imageBackground);
                mBoxesToDraw[index].IsVN = false;
            }
        }

        /// <summary>
        /// Only grows the box list to match NodesInfo; surplus boxes are not removed here.
        /// </summary>
        private void CheckNumberOfBoxes()
        {
            if (Ring == null || Ring.NodesInfo == null)
            {
                return;
            }
            if (Ring.NodesInfo.Count > mBoxesToDraw.Count)
            {
                AddBoxesToDraw(Ring.NodesInfo.Count - mBoxesToDraw.Count, "active");
            }
        }

        /// <summary>
        /// Maps the box the menu opened on to its node by list index. When no node matches,
        /// mCurrentContextMenuNode keeps its value and the enable states are not updated. The
        /// direct cast expects SourceControl to be a DeviceBox.
        /// </summary>
        private void NodeContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            if (Ring == null || Ring.NodesInfo == null || mBoxesToDraw == null)
            {
                return;
            }
            int tmpIndex = mBoxesToDraw.IndexOf((DeviceBox)mNodeContextMenuStrip.SourceControl);
            if (tmpIndex < 0 || tmpIndex >= Ring.NodesInfo.Count)
            {
                return;
            }
            mCurrentContextMenuNode = Ring.NodesInfo[tmpIndex];
            UpdateContextMenuEnableStates();
        }

        private void NodeContextMenuStrip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // Cleared so that a later opening on an unmatched control cannot reuse the previous
            // node.
            mCurrentContextMenuNode = null;
        }

        private void ScanToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mBoxesToDraw == null)
            {
                return;
            }
            // The index is passed on as found, which is -1 if the source control is not in the
            // list.
            mNodeToScan = mBoxesToDraw.IndexOf((DeviceBox)mNodeContextMenuStrip.SourceControl);
            mController.ScanNode(mNodeToScan);
        }

        private void NameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mBoxesToDraw == null || mNodeContextMenuStrip.SourceControl == null)
            {
                return;
            }
            DeviceBox selectedBox = null;
            // An exact type check, unlike the casts in the other handlers, so the menu opened on
            // any other control is ignored.
            if (mNodeContextMenuStrip.SourceControl.GetType() == typeof(DeviceBox))
            {
                selectedBox = (DeviceBox)mNodeContextMenuStrip.SourceControl;
            }
            else
            {
                return;
            }
            mNodeToScan = mBoxesToDraw.IndexOf(selectedBox);
            NodeName nodeName = new NodeName(selectedBox);
            if (Ring == null || Ring.NodesInfo == null || mNodeToScan >= Ring.NodesInfo.Count)
            {
                return;
            }
            // The dialog is prefilled with the current name; only on OK is the new name written to
            // the node and saved through the controller by index.
            nodeName.GivenNodeName = Ring.NodesInfo[mNodeToScan].Name;
            if (DialogResult.OK != nodeName.ShowDialog(this))
            {
                return;
            }
            Ring.NodesInfo[mNodeToScan].Name = nodeName.GivenNodeName;
            mController.SaveNodeName(mNodeToScan);
        }

        private void FBlockToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The box's list index selects the node for the monitor.
            mNodeToScan = mBoxesToDraw.IndexOf((DeviceBox)mNodeContextMenuStrip.SourceControl);
            mController.OpenFBlockMonitor(mNodeToScan);
        }

        private void StressWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The box's list index selects the node for the stress window.
            mNodeToScan = mBoxesToDraw.IndexOf((DeviceBox)mNodeContextMenuStrip.SourceControl);
            mController.OpenStressWindow(mNodeToScan);
        }

        private void RegEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mBoxesToDraw == null)
            {
                return;
            }
            // The box's list index selects the node for the register editor.
            mNodeToScan = mBoxesToDraw.IndexOf((DeviceBox)mNodeContextMenuStrip.SourceControl);
            mController.OpenNodeRegisterEditor(mNodeToScan);
        }
    }
}
