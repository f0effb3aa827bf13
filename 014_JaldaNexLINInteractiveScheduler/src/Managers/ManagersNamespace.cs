namespace JaldaNex.LIN.InteractiveScheduler.Managers
{
	/// <summary>
	/// The files name this namespace in their using lines only.
	/// </summary>
	internal static class ManagersNamespace
	{
	}
}
