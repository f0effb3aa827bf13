// Stand-in for the host's view of an AFDX filter block (namespace JaldaNex).
using System.Collections;

namespace JaldaNex
{
    public interface IAFDXFilterBlock
    {
        ArrayList HWFilter { get; set; }

        int Channel { get; set; }

        void ShowHWDialog();
    }
}
