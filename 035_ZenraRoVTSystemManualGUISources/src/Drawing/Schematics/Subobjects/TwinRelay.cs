 /*
  * Draws and synchronises a double relay that stands for two named relays switched together. The
  * interior shows two vertical contact pairs whose blades close at the same time when State is 1.
  * HandleStateChangeInternal writes State to both boolean system variables named
  * "VTS::<module>::<name>". UpdateStateFromSysvar reads both back, sets State to 1 when either one
  * is true, and is switched off while a write is in progress.
  */
 using System.Drawing;
 using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
 using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
 using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class TwinRelay : Relay
    {
        /// <summary>
        /// Name1 is also the name handed to Relay; Name2 exists only here.
        /// </summary>
        protected string Name1;
        protected string Name2;
        private bool mUpdateLock;

        public override string ToolTipText
        {
            // For names A and B the tooltip reads "A, B".
            get { return Name1 + "," + " " + Name2; }
        }

        public TwinRelay(string name1, string name2, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider) : base(name1, x, y, width, height, onlineStateProvider, false)
        {
            Name1 = name1;
            Name2 = name2;
        }

        protected override void DrawInterior(IGraphics g)
        {
            DrawBackground(g);
            // The four stubs sit at x = ±Width/6 and run from the top edge to -Height/4 and from
            // Height/4 to the bottom edge, leaving a gap for each blade.
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 6, -BaseDimensions.Height / 2, -BaseDimensions.Width / 6, -BaseDimensions.Height / 4);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, -BaseDimensions.Width / 6, BaseDimensions.Height / 4, -BaseDimensions.Width / 6, BaseDimensions.Height / 2);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 6, -BaseDimensions.Height / 2, BaseDimensions.Width / 6, -BaseDimensions.Height / 4);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, BaseDimensions.Width / 6, BaseDimensions.Height / 4, BaseDimensions.Width / 6, BaseDimensions.Height / 2);

            var switchPen = SchematicDrawingToolbox.Instance.Pens.SchematicLinePen;
            // Closed blades bridge each gap vertically; open blades lean left by Width/6, so the
            // left blade ends at -Width/3 and the right one at 0.
            if (State == 1)
            {
                g.DrawLine(switchPen, -BaseDimensions.Width / 6, BaseDimensions.Height / 4, -BaseDimensions.Width / 6, -BaseDimensions.Height / 4);
                g.DrawLine(switchPen, BaseDimensions.Width / 6, BaseDimensions.Height / 4, BaseDimensions.Width / 6, -BaseDimensions.Height / 4);
            }
            else
            {
                g.DrawLine(switchPen, -BaseDimensions.Width / 6, BaseDimensions.Height / 4, -BaseDimensions.Width / 3, -BaseDimensions.Height / 4);
                g.DrawLine(switchPen, BaseDimensions.Width / 6, BaseDimensions.Height / 4, 0, -BaseDimensions.Height / 4);
            }

            DrawChildren(g);
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            // While the lock is set, UpdateStateFromSysvar returns false without reading, so a
            // call that arrives between the two writes does not see the first variable changed and
            // the second not yet changed.
            mUpdateLock = true;
            string baseName = "VTS::" + moduleName + "::" + Name1;
            // Both variables receive the same value, State == 1.
            svProvider.SetSVValueBool(baseName, State == 1);
            string baseName2 = "VTS::" + moduleName + "::" + Name2;
            svProvider.SetSVValueBool(baseName2, State == 1);
            mUpdateLock = false;
        }

        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            if (mUpdateLock)
            {
                return false;
            }

            string basePath = "VTS::" + moduleName + "::" + Name1;
            string basePath2 = "VTS::" + moduleName + "::" + Name2;
            // Either variable being true is enough; Name1 false and Name2 true gives State 1.
            bool stateOpen = svProvider.GetSVValueBool(basePath) || svProvider.GetSVValueBool(basePath2);

            // Returns true only when State actually changes.
            if (stateOpen != (State == 1))
            {
                // Converting the bool gives 1 for true and 0 for false.
                State = System.Convert.ToInt32(stateOpen);
                return true;
            }
            return false;
        }
    }
}
