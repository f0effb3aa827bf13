// Stand-in for the host's database change notification (namespace JaldaNex.Database).
namespace JaldaNex.Database
{
    /// <summary>
    /// Called when the databases of the configuration have changed.
    /// </summary>
    public delegate void DatabaseChangedEventHandler();
}
