/*
 * Counterpart of ITLVMethodConfig with the same DataType, CO and FEP members. Its get-only Tags
 * list holds ITLVDataTypeFieldConfig entries, managed through AddTag and RemoveTag.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ITLVStructConfig : ZenraRo.FunctionBus.ITLVStructConfig, IContextConfig 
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
		
		IEditableList<ITLVDataTypeFieldConfig> Tags
		{ 
			get; 
		}
						
		void AddTag(ITLVDataTypeFieldConfig aTLVDataTypeFieldConfig);
						
		void RemoveTag(ITLVDataTypeFieldConfig aTLVDataTypeFieldConfig);
	}
}
