/*
 * TLV config deriving from IContextConfig: DataType, CO and FEP with plain get/set, plus a
 * get-only Tags list of ITLVParameterConfig entries changed through AddTag and RemoveTag.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ITLVMethodConfig : ZenraRo.FunctionBus.ITLVMethodConfig, IContextConfig 
    {		
		IDataType DataType
		{ 
			get; 
			set;			
		}		
		
		ICommunicationObject CO
		{ 
			get; 
			set;			
		}		
		
		IFunctionalEndPoint FEP
		{ 
			get; 
			set;			
		}		
		
		IEditableList<ITLVParameterConfig> Tags
		{ 
			get; 
		}
						
		void AddTag(ITLVParameterConfig aTLVParameterConfig);
						
		void RemoveTag(ITLVParameterConfig aTLVParameterConfig);
	}
}
