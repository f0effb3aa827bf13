/*
 * A two-position switch either connects its four terminals straight down each side or
 * cross-connects them, and it mirrors that position into boolean system variables. Drawing uses
 * solid strokes for the pair of vertical links in state 0 and for the crossed diagonals in any
 * other state, and the unused pair is dashed. A state change writes State == 1 to the variable of
 * each non-empty name, under VTS::<module>::<name>. Reading back from the variables looks only at
 * the first name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class SwapSwitch : Switch
    {
        /// <summary>
        /// The two context-menu entries come from the string resources and are handed out as a
        /// read-only view of the list built in the constructor.
        /// </summary>
        public override ReadOnlyCollection<string> Options => this.mOptions.AsReadOnly();

        /// <summary>
        /// Joins both names with a comma, or shows only the first when the second is null or empty.
        /// </summary>
        public override string ToolTipText
        {
            get
            {
                string text = this.mName1;
                if (!string.IsNullOrEmpty(this.mName2))
                {
                    text += ", " + this.mName2;
                }
                return text;
            }
        }

        /// <summary>
        /// name1 also becomes the base component's name; name2 may be empty, which leaves the
        /// switch tied to a single variable.
        /// </summary>
        public SwapSwitch(string name1, string name2, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider)
            : base(name1, x, y, width, height, onlineStateProvider)
        {
            this.mOptions = new List<string>
            {
                ContextMenuItems.SwapSwitch_a,
                ContextMenuItems.SwapSwitch_b
            };
            this.mName1 = name1;
            this.mName2 = name2;
        }

        /// <summary>
        /// Both pens start dashed and exactly one is swapped to solid: state 0 makes the two
        /// vertical links solid, and any other state makes the crossed diagonals solid.
        /// </summary>
        protected override void DrawInterior(IGraphics g)
        {
            Pen pen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen;
            Pen pen2 = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen;
            if (this.State == 0)
            {
                pen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            }
            else
            {
                pen2 = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            }
            // Terminals sit at ±W/8*3, ±H/8*3, with integer division first; a width of 40 gives
            // 40/8*3 = 15.
            g.DrawLine(pen, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3, -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
            g.DrawLine(pen, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3, this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
            g.DrawLine(pen2, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3, this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
            g.DrawLine(pen2, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3, -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
            // Each terminal gets a solid lead out to the top or bottom edge (±H/2). Its ring is
            // drawn after the lines so that it covers their ends.
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 2, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3);
            SwapSwitch.DrawRing(g, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3);
            SwapSwitch.DrawRing(g, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 8 * 3);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 2, -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
            SwapSwitch.DrawRing(g, -this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 2, this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
            SwapSwitch.DrawRing(g, this.BaseDimensions.Width / 8 * 3, this.BaseDimensions.Height / 8 * 3);
        }

        /// <summary>
        /// Draws a ring of diameter 8 centred on (x, y), filled with the background brush before
        /// its outline is drawn.
        /// </summary>
        private static void DrawRing(IGraphics g, int x, int y)
        {
            g.FillEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(x - 4, y - 4, 8, 8));
            g.DrawEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(x - 4, y - 4, 8, 8));
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            // Both variables receive the same value, so the two names switch together; an empty
            // name is skipped.
            if (this.mName1 != "")
            {
                string svName = "VTS::" + moduleName + "::" + this.mName1;
                svProvider.SetSVValueBool(svName, this.State == 1);
            }
            if (this.mName2 != "")
            {
                string svName2 = "VTS::" + moduleName + "::" + this.mName2;
                svProvider.SetSVValueBool(svName2, this.State == 1);
            }
        }

        /// <summary>
        /// Only the first name's variable is read. The method returns true when that value
        /// disagreed with State and State was overwritten with 0 or 1, and false when the two were
        /// already in step.
        /// </summary>
        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            string svName = "VTS::" + moduleName + "::" + this.mName1;
            bool svValueBool = svProvider.GetSVValueBool(svName);
            if (svValueBool != (this.State == 1))
            {
                this.State = System.Convert.ToInt32(svValueBool);
                return true;
            }
            return false;
        }

        private readonly string mName1;

        private readonly string mName2;

        private readonly List<string> mOptions;
    }
}
