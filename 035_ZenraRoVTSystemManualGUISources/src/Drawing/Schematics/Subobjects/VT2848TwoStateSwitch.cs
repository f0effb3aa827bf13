/*
 * Draws and controls a two-position switch that selects the output source for one channel group of
 * a module. It offers two context menu options and draws its blade toward one of two upper
 * terminals according to State. When the switch is changed, it sends State to the hardware
 * interface; when module state updates arrive, it takes State back for its channel group. The
 * module namespace and the channel group are fixed at construction and used in both directions.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using ZenraRo.VTSystem.Common;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.Schematics.Subobjects
{
    public class VT2848TwoStateSwitch : Switch, IChannelUpdateReceiver
    {
        /// <summary>
        /// Used both as the index into the module's OutputSources and as the group argument when
        /// setting the output source.
        /// </summary>
        private readonly int mChannelGroup;
        private readonly List<string> mOptions;
        /// <summary>
        /// Module name given at construction. It is prefixed with "VTS::" when the output source is
        /// set.
        /// </summary>
        private readonly string mParentModuleNamespace;

        /// <summary>
        /// Hands out a read-only view, so callers cannot change the list. The order is open, then
        /// close, as built in the constructor.
        /// </summary>
        public override ReadOnlyCollection<string> Options
        {
            get
            {
                return mOptions.AsReadOnly();
            }
        }

        public VT2848TwoStateSwitch(
            string name,
            int x,
            int y,
            int width,
            int height,
            string moduleName,
            int channelGroup,
            IOnlineStateProvider onlineStateProvider)
            : base(name, x, y, width, height, onlineStateProvider)
        {
            BaseDimensions.Width = width;
            BaseDimensions.Height = height;
            mChannelGroup = channelGroup;
            mParentModuleNamespace = moduleName;
            mOptions = new List<string>
                       {
                           ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.ContextMenuItems.RelayOpen,
                           ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings.ContextMenuItems.RelayClose
                       };
        }


        protected override void DrawInterior(IGraphics g)
        {
            DrawBackground(g);
            // The two upper terminals sit at ±3/8 of the width, and the common terminal is at the
            // centre bottom. Example: Width 64 puts the terminals at x ±24.
            g.DrawLine(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                -BaseDimensions.Width / 8 * 3,
                -BaseDimensions.Height / 2,
                -BaseDimensions.Width / 8 * 3,
                -BaseDimensions.Height / 4);
            g.DrawLine(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                +BaseDimensions.Width / 8 * 3,
                -BaseDimensions.Height / 2,
                +BaseDimensions.Width / 8 * 3,
                -BaseDimensions.Height / 4);
            g.DrawLine(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                0,
                +BaseDimensions.Height / 2,
                0,
                +BaseDimensions.Height / 4);
            var pen = SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen;
            // State 0 sends the blade from the common up to the right terminal; any other value
            // sends it to the left terminal.
            if (State == 0)
            {
                g.DrawLine(
                    pen,
                    0,
                    +BaseDimensions.Height / 4,
                    +BaseDimensions.Width / 8 * 3,
                    -BaseDimensions.Height / 4);
            }
            else
            {
                g.DrawLine(
                    pen,
                    0,
                    +BaseDimensions.Height / 4,
                    -BaseDimensions.Width / 8 * 3,
                    -BaseDimensions.Height / 4);
            }
            // The pivot ring at (0, Height/4) is drawn after the blade, so its white fill covers
            // the blade's end.
            g.FillEllipse(
                SingletonBase<SchematicDrawingToolbox>.Instance.Brushes.WhiteBGBrush,
                new Rectangle(
                -4,
                BaseDimensions.Height / 4 - 4,
                8,
                8));
            g.DrawEllipse(
                SingletonBase<SchematicDrawingToolbox>.Instance.Pens.SchematicLinePen,
                new Rectangle(
                -4,
                BaseDimensions.Height / 4 - 4,
                8,
                8));
        }

        protected override void HandleStateChangeInternal(
            int newState,
            string moduleName,
            ISysvarProvider svProvider,
            IVTSFunctionInterface vtsInterface)
        {
            // Uses the namespace stored at construction rather than the moduleName argument, and
            // passes the current State as the selected source.
            vtsInterface.SetOutputSource(
                ("VTS::" + mParentModuleNamespace),
                mChannelGroup,
                State);
        }

        #region IChannelUpdateReceiver Members

        public void UpdateChannelState(IChannelState channelState)
        {
            // Other channel state types are ignored. For module state, the entry for this switch's
            // channel group becomes the new State.
            if (channelState is IVT2848ModuleState)
            {
                State = (channelState as IVT2848ModuleState).OutputSources[mChannelGroup];
            }
        }

        #endregion
    }
}
