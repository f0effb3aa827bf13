/*
 * Assigns a uint Tag to one IParameter, each settable or changed via its Change method. These are
 * the entries of ITLVMethodConfig.Tags.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ITLVParameterConfig : ZenraRo.FunctionBus.ITLVParameterConfig, IFunctionBusObject 
    {		
		IParameter Parameter
		{ 
			get; 
			set;			
		}
		
		void ChangeParameter(IParameter aIParameter);
		
		uint Tag
		{ 
			get; 
			set;			
		}
		
		void ChangeTag(uint value);
	}
}
