/*
 * Ties one IFunction to a uint method id, each settable directly or through its Change method.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface IMethodConfig : ZenraRo.FunctionBus.IMethodConfig, IProviderSpecificInfo 
    {		
		IFunction Method
		{ 
			get; 
			set;			
		}
		
		void ChangeMethod(IFunction aIFunction);
		
		uint MethodId
		{ 
			get; 
			set;			
		}
		
		void ChangeMethodId(uint value);
	}
}
