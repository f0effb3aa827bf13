namespace JaldaNex.LIN.InteractiveScheduler.View.Controls.XtraTreeList
{
	/// <summary>
	/// The files name this namespace in their using lines only.
	/// </summary>
	internal static class XtraTreeListNamespace
	{
	}
}
