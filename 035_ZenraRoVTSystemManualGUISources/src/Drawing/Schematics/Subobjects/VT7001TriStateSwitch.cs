/*
 * Draws and synchronises a three-position switch: a common lead with a pivot on the left, two
 * contact stubs on the right, and a blade that points straight, down or up according to State.
 * States 0, 1 and 2 correspond to the values 1, 0 and -1 of the integer system variable named by
 * the component's Name. The raw variable value is also copied to a linked view-only switch on
 * every write and every read. Options supplies the three context-menu labels, in state order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class VT7001TriStateSwitch : Switch
    {
        private readonly bool mDrawActive;
        private readonly VT7001ViewOnlySwitch mLinkedSwitch;
        /// <summary>
        /// The label order matches States 0, 1 and 2.
        /// </summary>
        private readonly List<string> mOptions;

        public override ReadOnlyCollection<string> Options
        {
            // The read-only wrapper stops callers from changing the option list.
            get { return mOptions.AsReadOnly(); }
        }

        public VT7001TriStateSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, VT7001ViewOnlySwitch linkedSwitch, bool drawActive = true) : base(name, x, y, width, height, onlineStateProvider)
        {
            mDrawActive = drawActive;
            mLinkedSwitch = linkedSwitch;
            mOptions = new List<string> { ContextMenuItems.VT7001TriStateSwitch_a, ContextMenuItems.VT7001TriStateSwitch_b, ContextMenuItems.VT7001TriStateSwitch_c };
        }

        protected override void DrawInterior(IGraphics g)
        {
            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectInactivePens();
            }

            // The contact stubs sit at y = ±3/8 of the height on the right edge, and the common
            // lead is at y = 0 on the left.
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, -BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 2, -BaseDimensions.Height / 8 * 3);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 4, BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 2, BaseDimensions.Height / 8 * 3);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 2, 0, -BaseDimensions.Width / 4, 0);

            var switchPen = SchematicDrawingToolbox.Instance.Pens.SchematicLinePen;
            // State 1 ends the blade at (W/4, 0), between the contacts; State 2 ends it on the
            // lower contact; any other value ends it on the upper contact.
            if (State == 1)
            {
                g.DrawLine(switchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, 0);
            }
            else if (State == 2)
            {
                g.DrawLine(switchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, BaseDimensions.Height / 8 * 3);
            }
            else
            {
                g.DrawLine(switchPen, -BaseDimensions.Width / 4, 0, BaseDimensions.Width / 4, -BaseDimensions.Height / 8 * 3);
            }

            // An 8-pixel circle centred on the pivot (-W/4, 0) is drawn after the blade so it
            // covers the blade's start; its size does not scale with the component.
            g.FillEllipse(SchematicDrawingToolbox.Instance.Brushes.WhiteBGBrush, new Rectangle(-BaseDimensions.Width / 4 - 4, -4, 8, 8));
            g.DrawEllipse(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, new Rectangle(-BaseDimensions.Width / 4 - 4, -4, 8, 8));

            if (!mDrawActive)
            {
                SchematicDrawingToolbox.Instance.SelectActivePens();
            }
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            string name = Name;
            // State 0 writes 1, State 2 writes -1, and State 1 or any other value writes 0.
            int value = 0;
            if (State == 0)
                value = 1;
            else if (State == 2)
                value = -1;
            // The linked switch receives the system variable value, not this switch's State.
            mLinkedSwitch.State = value;
            svProvider.SetSVValueInteger(name, value);
        }

        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            string sysvarName = Name;
            int sysvarValue = System.Convert.ToInt32(svProvider.GetSVValueInteger(sysvarName));
            // Value -1 gives State 2, 0 gives State 1, and 1 or any other value gives State 0; for
            // example 5 is shown as State 0.
            int newState = 0;
            if (sysvarValue == -1)
            {
                newState = 2;
            }
            else if (sysvarValue == 0)
            {
                newState = 1;
            }
            // The linked switch is updated even when this switch's State does not change.
            mLinkedSwitch.State = sysvarValue;
            // Returns true only when State changes.
            if (newState != State)
            {
                State = newState;
                return true;
            }
            return false;
        }
    }
}
