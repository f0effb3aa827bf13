/*
 * A single-method callback for applying pending configuration changes.
 */
namespace JaldaNex.IO.View
{
    public interface IConfigObserver
    {
        void ApplyChanges();
    }
}
