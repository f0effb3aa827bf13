namespace JaldaNex.LIN.InteractiveScheduler.Utilities.EventHandling
{
	/// <summary>
	/// The files name this namespace in their using lines only.
	/// </summary>
	internal static class EventHandlingNamespace
	{
	}
}
