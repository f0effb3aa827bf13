/*
 * Filter contract with settable type, accessor and binding criteria for mapped communication
 * objects.
 */
namespace Vector.SymbolAccess
{
	public interface IFunctionBusMappedCommunicationObjectFilter : ISymbolFilter
	{
		VCOTypes  COTypes { get; set;}
		VAccessorTypes  AccessorTypes { get; set;}
		VBindingTypes  BindingTypes { get; set;}
	}
}
