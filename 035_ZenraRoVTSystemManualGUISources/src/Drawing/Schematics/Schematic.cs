/*
 * Base class for schematic drawables that keeps a second list of interactive children next to the
 * normal children and sizes itself from the labels in that list. Derived classes add connectors,
 * labels and relays in their constructors and override DrawInternal for static wiring, which Draw
 * renders before the children. The other methods walk the children to hit-test, refresh labels
 * recursively, and push sysvar or channel state into switches and update receivers.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics
{
    // ReSharper disable once InconsistentNaming
    public class Schematic : Drawable
    {
        /// <summary>
        /// Subset of the children that are also in Children; only VTSLabel entries here affect
        /// sizing and refresh.
        /// </summary>
        private readonly List<IDrawable> mInteractiveChildren;
        private Size mLabelSize;

        protected SchematicDrawingToolbox Toolbox;
        public override Size Dimensions
        {
            get
            {
                // Recomputed on every read, so labels added later are reflected.
                mLabelSize = GetLabelBasedExtraSize();
                // The label extra is scaled by 1.8, so a 600 by 460 base whose widest horizontal
                // label is 100 reports 780 by 460.
                return new Size((int)(BaseDimensions.Width + (mLabelSize.Width * 1.8)), (int)(BaseDimensions.Height + (mLabelSize.Height * 1.8)));
            }
        }
        public Schematic(string name, int xOffset = 0, int yOffset = 0) : base(name, xOffset, yOffset)
        {
            mInteractiveChildren = new List<IDrawable>();
            Toolbox = SchematicDrawingToolbox.Instance;
        }
        public ReadOnlyCollection<IDrawable> InteractiveChildren => mInteractiveChildren.AsReadOnly();
        /// <summary>
        /// Pairs a VTSLabel and a Connector at the same point; only the label is interactive, so
        /// only it counts towards label sizing and refresh.
        /// </summary>
        protected void AddConnectorChild(int x, int y, string labelId, string displayText)
        {
            AddInteractiveChild(new CommonObjects.VTSLabel(labelId, x, y));
            AddChild(new Connector(displayText, x, y));
        }
        public void AddInteractiveChild(IDrawable child)
        {
            // Added to both lists, so the child is also drawn and hit-tested like any other child.
            mInteractiveChildren.Add(child);
            AddChild(child);
            if (child is CommonObjects.VTSLabel)
            {
                mLabelSize = GetLabelBasedExtraSize();
            }
        }
        public override void Draw(IGraphics g)
        {
            DrawInternal(g);
            DrawChildren(g);
        }
        protected virtual void DrawInternal(IGraphics g) { }
        public Size GetLabelBasedExtraSize()
        {
            int maxWidth = 0;
            int maxHeight = 0;
            foreach (var child in mInteractiveChildren)
            {
                var drawable = child as CommonObjects.VTSLabel;
                // Non-label children and right-aligned labels contribute nothing, and with no
                // other labels the result is 0 by 0.
                if (drawable == null || drawable.RightAligned)
                {
                    continue;
                }
                // Labels at angle 0 widen the result; labels at any other angle put their
                // TotalWidth into the height instead.
                switch (drawable.Angle)
                {
                    case 0:
                        if (drawable.TotalWidth > maxWidth)
                        {
                            maxWidth = drawable.TotalWidth;
                        }
                        break;
                    default:
                        if (drawable.TotalWidth > maxHeight)
                        {
                            maxHeight = drawable.TotalWidth;
                        }
                        break;
                }
            }
            return new Size(maxWidth, maxHeight);
        }
        public override IDrawable HitTest(int x, int y)
        {
            // Converts the point into this schematic's local coordinates, then returns the first
            // child in Children order that reports a hit, or null when none do.
            return Children.Select(child => child.HitTest(x - Position.X, y - Position.Y)).FirstOrDefault(hitResult => hitResult != null);
        }
        public void RefreshLabels()
        {
            // Refreshes this schematic's own labels, then recurses into nested schematics found
            // among Children.
            foreach (var label in mInteractiveChildren.OfType<CommonObjects.VTSLabel>())
            {
                label.Refresh();
            }
            foreach (var schematic in Children.OfType<Schematic>())
            {
                schematic.RefreshLabels();
            }
        }
        public void SetRelayStatesFromChannelState(ISysvarProvider svProvider)
        {
            foreach (var child in Children)
            {
                // Each switch is handed the provider together with this schematic's Name; other
                // children are skipped.
                if (child is Switch)
                {
                    (child as Switch).UpdateStateFromSysvar(svProvider, Name);
                }
            }
        }
        public void UpdateChannelState(IChannelState channelState)
        {
            foreach (var child in Children)
            {
                // Only children implementing IChannelUpdateReceiver receive the state; the rest
                // are skipped.
                if (child is IChannelUpdateReceiver)
                {
                    (child as IChannelUpdateReceiver).UpdateChannelState(channelState);
                }
            }
        }
    }
}
