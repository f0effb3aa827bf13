/*
 * Node filter contract whose only criterion is a settable 16-bit channel.
 */
namespace Vector.SymbolAccess
{
	public interface INodeFilter : ISymbolFilter
	{
		ushort  Channel { get; set;}
	}
}
