using System.Windows.Forms;
using JaldaNex.IP.source.NetworkStack;

namespace JaldaNex.IP.source.NetworkStack
{
  public partial class V4AddressDialog : Form
  {
 }
}
