/*
 * Holds the panel views of a single VT module, created through PhysViewDrawableFactory from the
 * module's type, name and hardware variant. RecreateChildren clears the children and creates a
 * front view, a back view, or both side by side for any other view type. It adds up their widths
 * with spacing and label sizes and then spreads them horizontally around the origin. The
 * constructor and SetViewType both rebuild, so the children match the current ViewType. The
 * container draws nothing itself; its children do.
 */
using System.Drawing;
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Factories;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules
{
    public class VTModulePhysViewContainer : PhysView, IPhysViewContainer
    {
        private const int ModuleSpacing = 20;

        private readonly VTModuleInfo mModuleInfo;
        /// <summary>
        /// Passed unchanged to the factory for every child view, so a rebuild after SetViewType
        /// keeps the same selection.
        /// </summary>
        private readonly int mSelectedCannelIndex;


        // c'tor
        public VTModulePhysViewContainer(VTModuleInfo moduleInfo, ViewType viewType, int selectedCannelIndex, bool skipEmptyLabels = false)
            : base(FixStrings.VTSRootNode, -1, viewType, skipEmptyLabels)
        {
            mSelectedCannelIndex = selectedCannelIndex;
            mModuleInfo = moduleInfo;
            RecreateChildren();
        }


        // functions
        public void RecreateChildren()
        {
            // The width restarts at one spacing of 20 and grows, for each child, by the spacing
            // plus the body width plus both longest label sizes. For example, one child 100 wide
            // with labels of 30 and 40 gives 20+20+100+30+40=210.
            BaseDimensions.Width = ModuleSpacing;
            Children.Clear();
            switch (ViewType)
            {
                case ViewType.Front:
                    {
                        PhysView myView = PhysViewDrawableFactory.CreatePhysView(mModuleInfo.Type, mModuleInfo.Name, mSelectedCannelIndex, ViewType.Front, mModuleInfo.HardwareVariant, SkipEmptyLabels);
                        AddChild(myView);
                        BaseDimensions.Width += ModuleSpacing + myView.DimensionsWithoutLabels.Width + myView.GetLongestLeftLabelSize() + myView.GetLongestRightLabelSize();
                        break;
                    }
                case ViewType.Back:
                    {
                        PhysView myView = PhysViewDrawableFactory.CreatePhysView(mModuleInfo.Type, mModuleInfo.Name, mSelectedCannelIndex, ViewType.Back, mModuleInfo.HardwareVariant, SkipEmptyLabels);
                        AddChild(myView);
                        BaseDimensions.Width += ModuleSpacing + myView.DimensionsWithoutLabels.Width + myView.GetLongestLeftLabelSize() + myView.GetLongestRightLabelSize();
                        break;
                    }
                default:
                    {
                        // Any view type other than Front and Back shows both views, front first
                        // and then back, so the front view is laid out on the left.
                        PhysView myView = PhysViewDrawableFactory.CreatePhysView(mModuleInfo.Type, mModuleInfo.Name, mSelectedCannelIndex, ViewType.Front, mModuleInfo.HardwareVariant, SkipEmptyLabels);
                        AddChild(myView);
                        BaseDimensions.Width += ModuleSpacing + myView.DimensionsWithoutLabels.Width + myView.GetLongestLeftLabelSize() + myView.GetLongestRightLabelSize();
                        myView = PhysViewDrawableFactory.CreatePhysView(mModuleInfo.Type, mModuleInfo.Name, mSelectedCannelIndex, ViewType.Back, mModuleInfo.HardwareVariant, SkipEmptyLabels);
                        AddChild(myView);
                        BaseDimensions.Width += ModuleSpacing + myView.DimensionsWithoutLabels.Width + myView.GetLongestLeftLabelSize() + myView.GetLongestRightLabelSize();
                        break;
                    }
            }
            // horizontal distribution
            int childHorPos = - BaseDimensions.Width / 2;
            // Each child moves the cursor by 10 plus half its body plus its left labels, is placed
            // at y=10, and then moves the cursor by 10 plus half its body plus its right labels.
            // With the 210 example the child's centre lands at -105+10+50+30=-15.
            foreach (PhysView child in Children.OfType<PhysView>())
            {
                childHorPos += 10 + child.DimensionsWithoutLabels.Width / 2 + child.GetLongestLeftLabelSize();
                child.Position = new Point(childHorPos, 10);
                childHorPos += 10 + child.DimensionsWithoutLabels.Width / 2 + child.GetLongestRightLabelSize();
            }
            // The height comes from the first child only; every branch of the switch adds at least
            // one child before this line.
            BaseDimensions.Height = Children[0].Dimensions.Height;
        }
        
        public void SetViewType(ViewType newViewType)
        {
            // Rebuilding only when the type actually changes avoids throwing away and recreating
            // identical child views.
            if (ViewType != newViewType)
            {
                ViewType = newViewType;
                RecreateChildren();
            }
        }
        // drawing
        protected override void DrawInternal(IGraphics g)
        {
            // nothing to draw - delegates to children!
        }


    }
}
