/*
 * Holds the shared brushes for physical-view drawing as public fields that are assigned from
 * outside, and Dispose releases them.
 */
using System.Drawing;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    public class PhysViewDrawingToolboxBrushes
    {
        public Brush BlackBGBrush;
        public Brush ConnectorBGBrush;
        public Brush ConnectorBGBrushDisabled;
        public Brush ConnectorCaptionBrush;
        public Brush CustomModuleBrush;
        public Brush FrontPanelChannel;
        public Brush FrontPanelChannelSelected;
        public Brush FrontPanelWhite;
        public Brush IBBBlueBrush;
        public Brush ModuleBGBrush;
        public Brush TitleFontBrush;

        public Brush VectorRedBrush;
        public Brush WhiteBGBrush;

        /// <summary>
        /// Dispose is called on all thirteen fields, so each one must be assigned first; a null
        /// field throws a NullReferenceException and the brushes after it stay unreleased.
        /// </summary>
        public void Dispose()
        {
            ConnectorBGBrush.Dispose();
            ConnectorCaptionBrush.Dispose();
            ConnectorBGBrushDisabled.Dispose();
            WhiteBGBrush.Dispose();
            TitleFontBrush.Dispose();
            VectorRedBrush.Dispose();
            IBBBlueBrush.Dispose();
            CustomModuleBrush.Dispose();
            ModuleBGBrush.Dispose();
            FrontPanelWhite.Dispose();
            BlackBGBrush.Dispose();
            FrontPanelChannel.Dispose();
            FrontPanelChannelSelected.Dispose();
        }
    }
}
