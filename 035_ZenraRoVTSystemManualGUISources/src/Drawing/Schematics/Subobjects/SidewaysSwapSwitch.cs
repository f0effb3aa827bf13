/*
 * Draws a two-position crossover switch with four contacts at the corners of its box, each fed by
 * a lead from the box edge and marked by a ring. State 0 draws the two straight horizontal
 * connections solid and the crossing diagonals dashed, and any other state does the reverse. The
 * state is kept in a boolean system variable. GetSysvarName supplies its name to both the write
 * and the read path, using either the switch name alone or a name built from the module name.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class SidewaysSwapSwitch : Switch
    {
        /// <summary>
        /// When false, the whole interior is drawn with the toolbox's inactive pens.
        /// </summary>
        readonly bool mDrawActive;
        /// <summary>
        /// When true, Name alone is the full system variable name.
        /// </summary>
        readonly bool mFixedName;
        readonly List<string> mOptions;

        public override ReadOnlyCollection<string> Options { get { return mOptions.AsReadOnly(); } }

        public SidewaysSwapSwitch(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool fixedName = false, bool drawActive = true)
            : base(name, x, y, width, height, onlineStateProvider)
        {
            mOptions = new List<string> { Resources.Strings.ContextMenuItems.SwapSwitch_a, Resources.Strings.ContextMenuItems.SwapSwitch_b };
            Name = name;
            mDrawActive = drawActive;
            mFixedName = fixedName;
        }

        protected override void DrawInterior(IGraphics g)
        {
            // The toolbox is a shared singleton, so the inactive pen selection made here is undone
            // at the end of DrawInterior; otherwise later components would also be drawn inactive.
            if (!mDrawActive)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectInactivePens();
            }

            // These pens are read after the selection above, so they come from whichever set is
            // selected. Both start dashed, and State decides which one becomes the solid pen.
            System.Drawing.Pen inactiveFirstLine = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen;
            System.Drawing.Pen inactiveSecondLine = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.DashedSchematicLinePen;

            if (State == 0)
            {
                inactiveFirstLine = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            }
            else
            {
                inactiveSecondLine = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            }

            // The first pen draws the two horizontals and the second the two diagonals, all
            // between the corner points (±W/8*3, ±H/8*3).
            g.DrawLine(inactiveFirstLine, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3);
            g.DrawLine(inactiveFirstLine, -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3);
            g.DrawLine(inactiveSecondLine, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3);
            g.DrawLine(inactiveSecondLine, -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3);

            // Each lead runs from the box edge to a corner contact, and its ring is drawn
            // afterwards so it covers the line ends.
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 2, -BaseDimensions.Height / 8 * 3, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3);
            DrawRing(g, -BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3);

            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 2, -BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3);
            DrawRing(g, BaseDimensions.Width / 8 * 3, -BaseDimensions.Height / 8 * 3);

            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 2, BaseDimensions.Height / 8 * 3, -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3);
            DrawRing(g, -BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3);

            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 2, BaseDimensions.Height / 8 * 3, BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3);
            DrawRing(g, BaseDimensions.Width / 8 * 3, BaseDimensions.Height / 8 * 3);

            if (!mDrawActive)
            {
                SingletonBase<SchematicDrawingToolbox>.Instance.SelectActivePens();
            }
        }

        /// <summary>
        /// Draws an 8 by 8 ring centred on (x, y); the white fill hides any lines beneath it before
        /// the outline is drawn.
        /// </summary>
        private static void DrawRing(IGraphics g, int x, int y)
        {
            g.FillEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new System.Drawing.Rectangle(x - 4, y - 4, 8, 8));
            g.DrawEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new System.Drawing.Rectangle(x - 4, y - 4, 8, 8));
        }

        public string GetSysvarName(string mainDrawableName)
        {
            string sysvarName;

            // With a fixed name the module name is ignored; otherwise module M1 and switch S give
            // VTS::M1::S.
            if (mFixedName)
            {
                sysvarName = Name;
            }
            else
            {
                sysvarName = "VTS::" + mainDrawableName + "::" + Name;
            }

            return sysvarName;
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            string sysvarName = GetSysvarName(moduleName);
            // Writes true only for state 1, taken from State; newState and vtsInterface are not
            // read.
            svProvider.SetSVValueBool(sysvarName, State == 1);
        }

        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            string sysvarName = GetSysvarName(moduleName);
            bool sysvarState = svProvider.GetSVValueBool(sysvarName);

            // A differing value sets State to 1 or 0 and returns true; a matching one returns
            // false.
            if (sysvarState != (State == 1))
            {
                State = System.Convert.ToInt32(sysvarState);
                return true;
            }

            return false;
        }
    }
}
