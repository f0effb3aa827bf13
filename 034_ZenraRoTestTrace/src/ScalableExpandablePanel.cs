using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace ZenraRo.TestTrace
{

    // Workaround: DevComponents.DotNetBar.ExpandablePanel does not respect the MarginLeft parameter when the dialog
    //             is scaled (e.g. from 96 dpi to 120 dpi)
    internal class ScalableExpandablePanel:ExpandablePanel
    {
        /// <summary>
        /// The title margin is scaled by the width factor and rounded up, so 5 at a factor of 1.25
        /// becomes 7.
        /// </summary>
        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            base.ScaleControl(factor, specified);
            this.TitleStyle.MarginLeft = (int)Math.Ceiling(this.TitleStyle.MarginLeft * factor.Width);
        }
    }
}
