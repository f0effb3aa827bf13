/*
 * Editable MAC holding a settable address string plus ChangeAddress.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface IMAC : ZenraRo.FunctionBus.IMAC, IFunctionBusObject 
    {		
		string Address
		{ 
			get; 
			set;			
		}
		
		void ChangeAddress(string value);
	}
}
