namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Drawing;

    using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
    using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
    using Strings = ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

    /// <summary>
    /// Represents a VT6104 three state switch component
    /// </summary>
    public class VT6104ThreeStateSwitch : Switch
    {
        /// <summary>
        /// The first sys var name
        /// </summary>
        private readonly string mName1;
        
        /// <summary>
        /// The second sys var name
        /// </summary>
        private readonly string mName2;

        /// <summary>
        /// The options
        /// </summary>
        private readonly List<string> mOptions;

        /// <summary>
        /// Gets the available options
        /// </summary>
        public override ReadOnlyCollection<string> Options
        {
            get { return this.mOptions.AsReadOnly(); }
        }

        /// <summary>
        /// Gets the ToolTipText for this element
        /// </summary>
        public override string ToolTipText
        {
            // The tooltip names both system variables because the position depends on the pair.
            get { return this.mName1 + ", " + this.mName2; }
        }

        /// <summary>
        /// Initializes a new instance of the VT6104ThreeStateSwitch class
        /// </summary>
        ///	<param name="name1">The first sys var name</param>
        /// <param name="name2">The second sys var name</param>
        ///	<param name="x">Offset in X direction</param>
        /// <param name="y">Offset in Y direction</param>
        /// <param name="width">The width (in px) within the schematic drawing</param>
        /// <param name="height">The height (in px) within the schematic drawing</param>
        /// <param name="onlineStateProvider">Provides information if the CANoe configuration is online</param>
        public VT6104ThreeStateSwitch(string name1, string name2, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider) : base(name1, x, y, width, height, onlineStateProvider)
        {
            // Option order matches the State values used below: index 0 is both variables false, 1
            // is the first one true, 2 is the second one true.
            this.mOptions = new List<string>
            {
                Strings.ContextMenuItems.VT6104ThreeStateSwitch_a,
                Strings.ContextMenuItems.VT6104ThreeStateSwitch_b,
                Strings.ContextMenuItems.VT6104ThreeStateSwitch_c
            };

            this.mName1 = name1;
            this.mName2 = name2;
        }

        /// <summary>
        /// Draws the interior specific to the element
        /// </summary>
        /// <param name="g">The graphics object</param>
        protected override void DrawInterior(IGraphics g)
        {
            // The two fixed contacts sit at three eighths of the width either side, from the top
            // edge to a quarter of the height; the common contact is at x 0 below.
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 2, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4);
            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 2, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4);

            g.DrawLine(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, 0, this.BaseDimensions.Height / 2, 0, this.BaseDimensions.Height / 4);

            var pen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            // The blade is drawn from the common contact at a quarter of the height below centre:
            // straight up for State 0, to the left contact for 1, and to the right contact for any
            // other value.
            if (this.State == 0)
            {
                g.DrawLine(pen, 0, this.BaseDimensions.Height / 4, 0, -this.BaseDimensions.Height / 4);
            }
            else if (this.State == 1)
            {
                g.DrawLine(pen, 0, this.BaseDimensions.Height / 4, -this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4);
            }
            else
            {
                g.DrawLine(pen, 0, this.BaseDimensions.Height / 4, this.BaseDimensions.Width / 8 * 3, -this.BaseDimensions.Height / 4);
            }

            // The pivot circle is drawn after the blade so it covers the blade's start; the 8 px
            // square is centred on the pivot by the -4 offsets.
            g.FillEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush, new Rectangle(-4, this.BaseDimensions.Height / 4 - 4, 8, 8));
            g.DrawEllipse(SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen, new Rectangle(-4, this.BaseDimensions.Height / 4 - 4, 8, 8));
        }

        /// <summary>
        /// Handles the state change
        /// </summary>
        /// <param name="newState">The new state to handle</param>
        /// <param name="moduleName">The name of the module</param>
        /// <param name="svProvider">The sysvar provider</param>
        /// <param name="vtsInterface">The VTS interface provider</param>
        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            // This checks this.State, not newState, so it relies on State being updated before
            // this method runs.
            if (this.State == 1)
            {
                // The variable that becomes false is written before the one that becomes true, so
                // both are never true at the same moment.
                var name = "VTS::" + moduleName + "::" + this.mName2;
                svProvider.SetSVValueBool(name, false);

                name = "VTS::" + moduleName + "::" + this.mName1;
                svProvider.SetSVValueBool(name, true);
            }
            else if (this.State == 2)
            {
                var name = "VTS::" + moduleName + "::" + this.mName1;
                svProvider.SetSVValueBool(name, false);

                name = "VTS::" + moduleName + "::" + this.mName2;
                svProvider.SetSVValueBool(name, true);
            }
            else
            {
                // State 0 and any other value clear both variables.
                var name = "VTS::" + moduleName + "::" + this.mName1;
                svProvider.SetSVValueBool(name, false);

                name = "VTS::" + moduleName + "::" + this.mName2;
                svProvider.SetSVValueBool(name, false);
            }
        }

        /// <summary>
        /// Updates the state from a sysvar
        /// </summary>
        /// <param name="svProvider">The sysvar provider</param>
        /// <param name="moduleName">The name of the module</param>
        /// <returns>True on success, false otherwise</returns>
        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            // Both variables are read as "VTS::" + module + "::" + name, the same path format the
            // writer uses.
            var name = "VTS::" + moduleName + "::" + this.mName1;
            var value1 = svProvider.GetSVValueBool(name);

            name = "VTS::" + moduleName + "::" + this.mName2;
            var value2 = svProvider.GetSVValueBool(name);

            var newState = 0;
            // If both variables are true, the first one wins and the state becomes 1.
            if (value1)
            {
                newState = 1;
            }
            else if (value2)
            {
                newState = 2;
            }

            // Returns true only when the position actually changed, so callers can skip a redraw
            // otherwise.
            if (newState != this.State)
            {
                this.State = newState;
                return true;
            }

            return false;
        }
    }
}
