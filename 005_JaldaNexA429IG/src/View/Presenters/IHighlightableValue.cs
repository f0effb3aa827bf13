/*
 * Lets a value object carry a readable and writable highlighting flag.
 */
namespace JaldaNex.A429.IG.View.Presenters
{
    public interface IHighlightableValue
    {
        bool ShouldHighlight { get; set; }
    }
}
