/*
 * Split button that keeps its set size by turning AutoSize off.
 */
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    public class FixedSizeSplitButton : SplitButton
    {
        public FixedSizeSplitButton()
        {
            this.AutoSize = false;
        }
    }
}
