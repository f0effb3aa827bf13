/*
 * Handles drag and drop on a NavigationTree: moving or copying selected tree items onto compatible
 * nodes, and importing configuration files dropped from outside. Initialize attaches the handlers.
 * BeforeDragNode records the dragged items; DragOver sets the drop effect and computes a marker
 * rectangle, which Paint draws as a line along its bottom edge. DragDrop performs the import or
 * the move or copy, and DragDrop and DragLeave both clear the marker. The dragged-item list, the
 * file-drag flag and the marker rectangle are state shared across these handlers for the length of
 * one drag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.ViewInfo;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Items;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support
{
    internal class DragDropHelper : IDisposable
    {
        /// <summary>
        /// The pen is owned by this helper and released in Dispose(bool). No handlers are attached
        /// until Initialize is called.
        /// </summary>
        public DragDropHelper(NavigationTree navTree)
        {
            mNavTree = navTree;
            mDraggedConfigItems = new List<TreeListItem>();
            mLinePen = new Pen(Color.FromArgb(86, 92, 94), 1);
        }

        /// <summary>
        /// The x and y values are screen coordinates, as DragEventArgs supplies them, so they are
        /// converted to client coordinates before hit testing. The result is null when no node is
        /// hit or when the node's record is not a TreeListItem.
        /// </summary>
        private ConfigItem GetConfigItemAtPosition(int x, int y)
        {
            Point controlPoint = mNavTree.PointToClient(new Point(x, y));
            var node = mNavTree.CalcHitInfo(controlPoint).Node;
            if (node == null)
                return null;

            var treelistItem = mNavTree.GetDataRecordByNode(node) as TreeListItem;
            if (treelistItem == null)
                return null;

            return treelistItem.ConfigItem;
        }

        /// <summary>
        /// Call this once after construction, because each call subscribes every handler again.
        /// </summary>
        public void Initialize()
        {
            mNavTree.DragDrop               += NavigationTree_OnDragDropFinish;
            mNavTree.BeforeDragNode         += NavigationTree_OnDragDropStart;
            mNavTree.DragOver               += NavigationTree_OnDragOver;
            mNavTree.CalcNodeDragImageIndex += NavigationTree_CalcNodeDragImageIndex;
            mNavTree.DragLeave              += NavigationTree_OnDragLeave;
            mNavTree.Paint                  += NavigationTree_OnPaint;
        }

        /// <summary>
        /// Only the first dragged item's AllowedDragTargets is checked. That is enough because
        /// OnDragDropStart permits a drag only when all items share one ConfigItem type. The match
        /// is on the exact type, so a subclass of an allowed type is rejected.
        /// </summary>
        private bool IsValidDropTarget(ConfigItem targetItem)
        {
            if (targetItem == null)
                return false;

            if ((mDraggedConfigItems == null) ||
                (mDraggedConfigItems.Any() == false))
                return false;

            IEnumerable<Type> allowedDragTargets = mDraggedConfigItems.First().AllowedDragTargets;
            if (allowedDragTargets.Any(target => target == targetItem.GetType()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The same image index is used for every node, whatever the target.
        /// </summary>
        private void NavigationTree_CalcNodeDragImageIndex(object sender, CalcNodeDragImageIndexEventArgs e)
        {
            e.ImageIndex = 4;
        }

        private void NavigationTree_OnDragDropFinish(object sender, DragEventArgs e)
        {
            // The marker is erased before either kind of drop is handled.
            mNavTree.Invalidate(mTargRect);
            mTargRect = Rectangle.Empty;

            // Import config from file
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] droppedFiles = (string[])e.Data.GetData(DataFormats.FileDrop);
                // Names are lowercased and matched on the suffix alone, with no dot. For example,
                // "A.XML" becomes "a.xml" and qualifies. Files are imported one by one in the
                // order they were dropped.
                List<string> xmlFiles = droppedFiles.Where(droppedFile => (droppedFile.ToLower().EndsWith("xml", StringComparison.Ordinal) || droppedFile.ToLower().EndsWith("sensor", StringComparison.Ordinal))).ToList();

                if (!xmlFiles.Any())
                {
                    return;
                }

                foreach (string xmlFile in xmlFiles)
                {
                    mNavTree.NavigatorService.ImportConfigFromFile(xmlFile);
                }
            }
            else
            {
                // Drag node / sensor configuration
                var targetItem = GetConfigItemAtPosition(e.X, e.Y);
                if (IsValidDropTarget(targetItem))
                {
                    // Check if the user wants to copy instead of moving and ...
                    bool isCopyOperation = (e.KeyState & 8) == 8;

                    List<ConfigItem> configItems = mDraggedConfigItems.Select(tli => tli.ConfigItem).ToList();

                    // ... pass correct options to NavigatorService.DoDragDrop
                    mNavTree.NavigatorService.DoDragDrop(configItems, targetItem, isCopyOperation);
                }
            }
            // The effect is reset whether or not anything was dropped.
            e.Effect = DragDropEffects.None;
        }

        private void NavigationTree_OnDragDropStart(object sender, BeforeDragNodeEventArgs e)
        {
            // The current selection is preferred. When nothing is selected, the node under the
            // drag start is used instead. If that node is not a TreeListItem, the method returns
            // and CanDrag keeps its default.
            mDraggedConfigItems = mNavTree.GetSelectedTreeListItems();

            if ((mDraggedConfigItems == null) ||
                (mDraggedConfigItems.Any() == false))
            {
                TreeListItem item = mNavTree.GetDataRecordByNode(e.Node) as TreeListItem;
                if (item == null)
                {
                    return;
                }

                mDraggedConfigItems = new List<TreeListItem>() { item };
            }

            TreeListItem firstItem = mDraggedConfigItems.First();
            Type firstItemType = firstItem.ConfigItem.GetType();
            // Example: two items of type A and one of type B give false, so the drag is refused. A
            // first item with no allowed targets also refuses the drag.
            e.CanDrag = firstItem.AllowedDragTargets.Any() &&
                        !mDraggedConfigItems.Any(item => (item.ConfigItem.GetType() != firstItemType));
        }

        private void NavigationTree_OnDragLeave(object sender, EventArgs e)
        {
            mNavTree.Invalidate(mTargRect);
            mTargRect = Rectangle.Empty;
        }

        private void NavigationTree_OnDragOver(object sender, DragEventArgs e)
        {
            // An external file drag always shows Copy, whatever lies under the cursor. The flag
            // set here stops OnPaint from drawing the marker.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Copy;
                mIsDraggingFile = true;
            }
            else
            {
                // Update e.Effect variable
                var dropItem = GetConfigItemAtPosition(e.X, e.Y);
                if (IsValidDropTarget(dropItem))
                {
                    // Check if the user wants to copy instead of moving
                    bool isCopyOperation = (e.KeyState & 8) == 8;
                    e.Effect = isCopyOperation ? DragDropEffects.Copy : DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
                mIsDraggingFile = false;
            }

            // The previous marker area is invalidated before the new one is computed, so the old
            // line gets erased.
            if (mTargRect != Rectangle.Empty)
            {
                mNavTree.Invalidate(mTargRect);
            }

            if ((mNavTree.ViewInfo.GetRowInfoByPoint(mNavTree.PointToClient(new Point(e.X, e.Y))) == null) ||
                (e.Effect == DragDropEffects.None))
            {
                mTargRect = Rectangle.Empty;
            }
            else
            {
                TreeListNode node = mNavTree.ViewInfo.GetRowInfoByPoint(mNavTree.PointToClient(new Point(e.X, e.Y))).Node;
                TreeListNode lastChildNode = node;
                // This walks down through the last children to the deepest last descendant, so the
                // line is drawn below the target's whole expanded subtree rather than under its
                // own row.
                while (lastChildNode.Nodes.Count > 0)
                {
                    lastChildNode = lastChildNode.Nodes.LastNode;
                }

                RowInfo rightmostChildRowInfo = mNavTree.ViewInfo.RowsInfo[lastChildNode];
                // When the descendant has no row info, the target node's own row bounds are used
                // instead.
                mTargRect = rightmostChildRowInfo != null ? rightmostChildRowInfo.Bounds : mNavTree.ViewInfo.RowsInfo[node].Bounds;
            }

            mNavTree.Invalidate(mTargRect);
        }

        private void NavigationTree_OnPaint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn when there is no marker or when a file is being dragged.
            if ((mTargRect == Rectangle.Empty) ||
                mIsDraggingFile)
                return;

            Rectangle currentRect = mTargRect;
            // Bottom - 1 is used because Rectangle.Bottom lies just outside the rectangle, so the
            // line sits on the row's last pixel.
            e.Graphics.DrawLine(mLinePen,
                                       new Point(currentRect.Left, currentRect.Bottom - 1),
                                       new Point(currentRect.Right, currentRect.Bottom - 1));
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed pen is released. Setting it to null makes repeated Dispose calls
        /// harmless.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            if (mLinePen != null)
            {
                mLinePen.Dispose();
                mLinePen = null;
            }
        }

        private readonly NavigationTree mNavTree;
        /// <summary>
        /// This list is replaced at each drag start and read by IsValidDropTarget and
        /// OnDragDropFinish.
        /// </summary>
        private List<TreeListItem> mDraggedConfigItems;

        /// <summary>
        /// The flag is set in OnDragOver and read in OnPaint.
        /// </summary>
        private bool mIsDraggingFile;
        /// <summary>
        /// Holds the pen we use to paint the marker in OnPaint
        /// </summary>
        private Pen mLinePen;
        /// <summary>
        /// Store the Rectangle where we draw the marker
        /// </summary>
        private Rectangle mTargRect;
    }
}
