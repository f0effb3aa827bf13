/*
 * Declares a single parameterless void SendValue method for implementers to provide.
 */
namespace JaldaNex.Panels.Common
{
    public interface ISendHost
    {
        void SendValue();
    }
}
