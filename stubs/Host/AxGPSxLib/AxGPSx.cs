// Stand-in for the map ActiveX wrapper (namespace AxGPSxLib, made by aximp): the map control is a renderer that is
// not here; this is a plain control in its place.
using System.Windows.Forms;

namespace AxGPSxLib
{
    /// <summary>
    /// The map control's Windows Forms wrapper.
    /// </summary>
    public class AxGPSx : AxHost
    {
        public AxGPSx()
            : base("00000000-0000-0000-0000-000000000000")
        {
        }
    }
}
