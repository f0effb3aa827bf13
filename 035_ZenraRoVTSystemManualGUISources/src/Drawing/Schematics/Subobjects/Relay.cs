/*
 * Draws a vertical two-state relay symbol and keeps its on/off state in step with a boolean system
 * variable. The variable name is the relay's own Name when fixedName is set, and otherwise "VTS::"
 * + module name + "::" + Name. HandleStateChangeInternal writes the current State out, and
 * UpdateStateFromSysvar reads the variable back, changing State and raising the change event only
 * when the two differ. Options supplies the two context-menu entries open and close.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class Relay : Switch
    {
        // MEMBERS
        
        private readonly bool mFixedName;
        private readonly List<string> mOptions;

        // METHODS

        public Relay(string name, int x, int y, int width, int height, IOnlineStateProvider onlineStateProvider, bool fixedName = false)
            : base(name, x, y, width, height, onlineStateProvider)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            OnlineStateProvider = onlineStateProvider;
            mFixedName = fixedName;

            mOptions = new List<string>
                           {
                               ContextMenuItems.RelayOpen, ContextMenuItems.RelayClose
                           };
        }

        /// <summary>
        /// The symbol is centred on the origin: with Height 40 the fixed leads run from y -20 to
        /// -10 and from 10 to 20, State 1 bridges the gap with a straight vertical line, and any
        /// other state draws the blade from (0,10) tilted to (-Width/4,-10).
        /// </summary>
        protected override void DrawInterior(IGraphics g)
        {
            // Draw gray background
            DrawBackground(g);

            // draw left and right sides of the switch
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, 0, -BaseDimensions.Height / 2, 0, -BaseDimensions.Height / 4);
            g.DrawLine(SchematicDrawingToolbox.Instance.Pens.SchematicLinePen, 0, BaseDimensions.Height / 4, 0, BaseDimensions.Height / 2);

            // draw switch
            Pen p = SchematicDrawingToolbox.Instance.Pens.SchematicLinePen;
            if (State == 1)
                g.DrawLine(p, 0, BaseDimensions.Height / 4, 0, -BaseDimensions.Height / 4);
            else
                g.DrawLine(p, 0, BaseDimensions.Height / 4, -BaseDimensions.Width / 4, -BaseDimensions.Height / 4);
        }

        public string GetSysvarName(string mainDrawableName)
        {
            // Example: with Name "R1" and module "Mod1", a relay without a fixed name maps to
            // "VTS::Mod1::R1", and a fixed-name relay maps to "R1".
            string name = mFixedName ? Name : ("VTS::" + mainDrawableName + "::" + Name);
            return name;
        }

        protected override void HandleStateChangeInternal(int newState, string moduleName, ISysvarProvider svProvider, IVTSFunctionInterface vtsInterface)
        {
            // set variable in CANoe
            string name = GetSysvarName(moduleName);
            // Only State 1 is written as true; every other state value is written as false.
            svProvider.SetSVValueBool(name, State == 1);
        }


        public override bool UpdateStateFromSysvar(ISysvarProvider svProvider, string moduleName)
        {
            // get newest value from CANoe
            string name = GetSysvarName(moduleName);
            bool v = svProvider.GetSVValueBool(name);

            // The event fires and true is returned only on a real difference, so repeated polls of
            // an unchanged variable cause no redraw or notification.
            if (v != (State == 1))
            {
                // Convert.ToInt32 maps true to 1 and false to 0, the same two values the drawing
                // and write-back test against.
                State = Convert.ToInt32(v);
                FireStateChangedEvent();
                return true;
            }

            return false;
        }

        public override ReadOnlyCollection<string> Options
        {
            // AsReadOnly wraps the list, so callers cannot add or remove menu entries.
            get { return mOptions.AsReadOnly(); }
        }
    }
}
