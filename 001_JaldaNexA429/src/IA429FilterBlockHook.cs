namespace JaldaNex.A429
{
    /// <summary>
    /// The hook through which the A429 channel serves a filter block of a runtime client.
    /// </summary>
    public interface IA429FilterBlockHook
    {
    }
}
