namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.FrameTypes
{
	/// <summary>
	/// The files name this namespace in their using lines only.
	/// </summary>
	internal static class FrameTypesNamespace
	{
	}
}
