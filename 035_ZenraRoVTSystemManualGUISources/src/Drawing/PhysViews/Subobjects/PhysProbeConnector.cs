/*
 * Represents a round probe socket. It draws a gold ring around a black centre and builds its
 * tooltip from a localized resource chosen by its name. The size comes from the shared drawing
 * toolbox settings in the constructor, and Draw derives both discs from that width.
 */
using System;
using System.Linq;
using System.Text;
using ZenraRo.VTSystem.ManualGUI.Sources.Singletons;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using System.Drawing;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Subobjects
{
    /// <summary>
    /// Class modelling a physical probe connectors
    /// </summary>
    public class PhysProbeConnector : PhysViewComponent, ITooltipProvider
    {
        public bool Highlighted { get; set; }

        public virtual string ToolTipText
        {
            get
            {
                // The text after the last ':' is used. If there is no ':' at all, LastIndexOf
                // returns -1 and the whole name is kept.
                string strippedName = Name.Substring(Name.LastIndexOf(':') + 1);
                if (strippedName.Contains("_"))
                {
                    // Example: "Mod::Probe_3" becomes key "Probe" with argument "3". Only the
                    // first two underscore parts are used.
                    string connectorName = strippedName.Split('_')[0];
                    string connectorNo = strippedName.Split('_')[1];

                    string formatString = Tooltips.ResourceManager.GetString(connectorName);
                    // When the resource has no entry, the stripped name itself is shown.
                    if (formatString == null)
                        return strippedName;

                    return String.Format(formatString, connectorNo);
                }
                else //One name to translate that doesn't need a number
                {
                    string res = Tooltips.ResourceManager.GetString(strippedName);
                    if (res == null)
                        return strippedName;

                    return res;
                }
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">CANoe internal name of the connector</param>
        /// <param name="x">X-Position in VT view area</param>
        /// <param name="y">Y-Position in VT view area</param>
        public PhysProbeConnector(string name, int x, int y)
            : base(name, x, y)
        {
            BaseDimensions.Width = SingletonBase<PhysViewDrawingToolbox>.Instance.Settings.PhysProbeConnectorSize + 4; //some space for the surrounding line
            BaseDimensions.Height = SingletonBase<PhysViewDrawingToolbox>.Instance.Settings.PhysProbeConnectorSize;
        }

        public override void Draw(IGraphics g)
        {
            // Draw uses only Width. With a probe size of 12, Width is 16 and the black disc is
            // (int)(16 * 0.75) = 12, both centred on the origin.
            int innerCircleSize = BaseDimensions.Width;
            int outerCircleSize = (int)(BaseDimensions.Width * 0.75);

            Rectangle outerCircleRect = new Rectangle(-innerCircleSize / 2, -innerCircleSize / 2, innerCircleSize, innerCircleSize);
            Rectangle innerCircleRect = new Rectangle(-outerCircleSize / 2, -outerCircleSize / 2, outerCircleSize, outerCircleSize);

            // Gold is filled first so the black disc paints over its centre, and the outline is
            // drawn last so it stays on top.
            g.FillEllipse(Brushes.Gold, outerCircleRect);
            g.FillEllipse(Brushes.Black, innerCircleRect);
            g.DrawEllipse(Pens.Black, outerCircleRect);
        }
    }
}
