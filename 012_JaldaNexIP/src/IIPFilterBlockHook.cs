namespace JaldaNex.IP
{
    /// <summary>
    /// The host's hook of an IP filter block: created per runtime component by
    /// IIPApplication.CreateIPFilterBlockHook.
    /// </summary>
    public interface IIPFilterBlockHook
    {
    }
}
