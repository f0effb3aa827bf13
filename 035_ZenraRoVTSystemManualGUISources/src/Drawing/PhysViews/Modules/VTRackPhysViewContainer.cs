/*
 * Lays out a whole rack with one child view per slot. The slots are in order for front and simple
 * views and reversed for the back view, and an EmptySlotPhysView fills each slot that has no
 * module info. RecreateChildren adds up the widths and spreads the children horizontally.
 * ApplyPositionList can later override the positions and the total width using offsets computed
 * elsewhere, and ChildXPositions reads the positions back. DrawInternal paints a base bar below
 * the modules, with a rack name chosen by slot count, and writes a slot number above each child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    public class VTRackPhysViewContainer : PhysView, IPhysViewContainer
    {
        private const int ModuleSpacing = 20;
        public const int DefaultRackHeight = 900;

        private readonly VTSingleRackInfo mRackInfo;

        // c'tor
        public VTRackPhysViewContainer(VTSingleRackInfo rackInfo, ViewType viewType, bool skipEmptyLabels = false)
            : base(FixStrings.VTSRootNode, -1, viewType, skipEmptyLabels)
        {
            mRackInfo = rackInfo;
            RecreateChildren();
        }

        // functions
        public void RecreateChildren()
        {
            // The width starts at 200 before any module widths are added. With the layout start of
            // 100-Width/2, this leaves 100 units to the left of the first module's own spacing.
            BaseDimensions.Width = 200;
            BaseDimensions.Height = DefaultRackHeight;

            Children.Clear();
            for (int i = 0; i < mRackInfo.Size; i++)
            {
                int realIx = i;
                // The back view mirrors the slot order, so in a 6-slot rack child 0 shows slot 5
                // and child 5 shows slot 0.
                if (ViewType == ViewType.Back) { realIx = mRackInfo.Size - 1 - i; }
                VTModuleInfo moduleInfo = mRackInfo.GetModuleInfoAtPos(realIx);
                if (moduleInfo != null)
                {
                    PhysView myView;
                    if (ViewType == ViewType.Simple)
                    {
                        // The simple view uses SimpleModulePhysView instead of the factory. All
                        // other view types go through PhysViewDrawableFactory with -2 as the
                        // selected channel.
                        myView = new SimpleModulePhysView(moduleInfo.Type, moduleInfo.Name, SkipEmptyLabels);
                    }
                    else
                    {
                        myView = PhysViewDrawableFactory.CreatePhysView(moduleInfo.Type, moduleInfo.Name, -2, ViewType, moduleInfo.HardwareVariant, SkipEmptyLabels);
                    }

                    AddChild(myView);
                    BaseDimensions.Width += ModuleSpacing + myView.DimensionsWithoutLabels.Width + myView.GetLongestLeftLabelSize() + myView.GetLongestRightLabelSize();
                }
                else
                {
                    // An empty slot still gets a child, so the child index stays equal to the slot
                    // position that DrawInternal numbers.
                    PhysView myView = new EmptySlotPhysView();
                    AddChild(myView);
                    BaseDimensions.Width += ModuleSpacing + myView.DimensionsWithoutLabels.Width + myView.GetLongestLeftLabelSize() + myView.GetLongestRightLabelSize();
                }
            }

            // horizontal distribution
            int childHorPos = 100 - BaseDimensions.Width / 2;
            // The cursor starts at 100-Width/2. Each child moves it by 10 plus half its body plus
            // its left labels, is placed at y=-50, and then moves it by 10 plus half its body plus
            // its right labels.
            foreach (PhysView child in Children.OfType<PhysView>())
            {
                childHorPos += 10 + child.DimensionsWithoutLabels.Width / 2 + child.GetLongestLeftLabelSize();
                child.Position = new Point(childHorPos, -50);
                childHorPos += 10 + child.DimensionsWithoutLabels.Width / 2 + child.GetLongestRightLabelSize();
            }
        }
        public void SetViewType(ViewType newViewType)
        {
            if (ViewType != newViewType)
            {
                ViewType = newViewType;
                RecreateChildren();
            }
        }
        public void ApplyPositionList(List<int> offsetList, int leftOffset, int rightOffset, int totalWidth)
        {
            // offsetList must hold at least one entry per child; entry i is the distance from
            // child i to the next child. For example, with totalWidth 1000, leftOffset 80 and a
            // first offset of 150, the first child lands at x=-320 and the second at x=-170.
            BaseDimensions.Width = totalWidth;

            int childHorPos = 100 - totalWidth / 2 + leftOffset;
            for (int i = 0; i < Children.Count; i++)
            {
                Children[i].Position = new Point(childHorPos, -50);
                childHorPos += offsetList[i];
            }
        }

        // properties
        public List<int> ChildXPositions
        {
            get
            {
                // Returns a new list of the children's current X positions, in child order.
                return Children.Select(child => child.Position.X).ToList();
            }
        }
        // drawing
        protected override void DrawInternal(IGraphics g)
        {
            // rack
            g.FillRectangle(Toolbox.Brushes.ModuleBGBrush, new Rectangle(-BaseDimensions.Width / 2 + 50, 345, BaseDimensions.Width - 100, 90));
            g.DrawRectangle(Toolbox.Pens.ModuleBorderPen, new Rectangle(-BaseDimensions.Width / 2 + 50, 345, BaseDimensions.Width - 100, 90));

            g.FillRectangle(Toolbox.Brushes.VectorRedBrush, new Rectangle(-BaseDimensions.Width / 2 + 50, 345, 30, 90));
            string rackName = FixStrings.VT8006Name;
            // Racks with more than 6 slots show the VT8012 name, and all others the VT8006 name.
            if (mRackInfo.Size > 6) { rackName = FixStrings.VT8012Name; }
            g.DrawString(rackName, Toolbox.Fonts.ModuleTitleFont, Toolbox.Brushes.TitleFontBrush, -BaseDimensions.Width / 2 + 50 + 12, 390, Toolbox.StringFormats.AlignVertical);

            int titleIndex = 1;
            foreach (PhysView child in Children.OfType<PhysView>())
            {
                int realIndex = titleIndex;
                // Slot numbers start at 1. On the back view they count down to match the reversed
                // children, for example 6 down to 1 in a 6-slot rack, so each slot carries the
                // same number in both views as long as there is one child per slot.
                if (ViewType == ViewType.Back) { realIndex = mRackInfo.Size + 1 - titleIndex; }
                g.DrawString(realIndex.ToString(CultureInfo.InvariantCulture), Toolbox.Fonts.HugeFont, Brushes.DimGray, child.Position.X, 351, Toolbox.StringFormats.AlignCenterH);
                titleIndex++;
            }
        }
    }
}
