/*
 * Links one PDU to one INMConfig. Both references can be replaced by their setters or through
 * their Change methods.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface INMPDUConfig : ZenraRo.FunctionBus.INMPDUConfig, ZenraRo.FunctionBus.IFBModelObject 
    {		
		IPDU PDU
		{ 
			get; 
			set;			
		}
		
		void ChangePDU(IPDU aIPDU);
		
		INMConfig NMConfig
		{ 
			get; 
			set;			
		}
		
		void ChangeNMConfig(INMConfig aINMConfig);
	}
}
