/*
 * Handler signature pairing a sender with OnIconSelectionEventArgs for icon selection.
 */
namespace Vector.Common.DevExpress
{
	public delegate void OnIconSelectionEventHandler(object sender, OnIconSelectionEventArgs e);
}
