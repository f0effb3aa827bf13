/*
 * Assigns a uint Tag to one IDataTypeField, each settable or changed through its Change method.
 * ITLVStructConfig.Tags holds these entries.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ITLVDataTypeFieldConfig : ZenraRo.FunctionBus.ITLVDataTypeFieldConfig, IFunctionBusObject 
    {		
		IDataTypeField DataTypeField
		{ 
			get; 
			set;			
		}
		
		void ChangeDataTypeField(IDataTypeField aIDataTypeField);
		
		uint Tag
		{ 
			get; 
			set;			
		}
		
		void ChangeTag(uint value);
	}
}
