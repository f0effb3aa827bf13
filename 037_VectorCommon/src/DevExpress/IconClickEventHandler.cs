/*
 * Handler signature taking a sender and Windows Forms mouse event arguments.
 */
using System.Windows.Forms;

namespace Vector.Common.DevExpress
{
	public delegate void IconClickEventHandler(object sender, MouseEventArgs e);
}
