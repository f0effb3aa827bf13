/*
 * Mapped communication-object item exposing only its object type and usage type.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusMappedCommunicationObjectItem : ISymbolItem
	{
		VCOType  ObjectType { get; }
		VCOUsageType  UsageType { get; }
	}
}
