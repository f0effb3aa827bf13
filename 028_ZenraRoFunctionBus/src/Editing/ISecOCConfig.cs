/*
 * SecOC settings referenced from PDU configs: a chosen ISecOCProfile plus uint DataId and
 * FreshnessValueId, each with a setter and a Change method.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ISecOCConfig : ZenraRo.FunctionBus.ISecOCConfig, ZenraRo.FunctionBus.IFBModelObject 
    {		
		ISecOCProfile Profile
		{ 
			get; 
			set;			
		}
		
		void ChangeProfile(ISecOCProfile aISecOCProfile);
		
		uint DataId
		{ 
			get; 
			set;			
		}
		
		void ChangeDataId(uint value);
		
		uint FreshnessValueId
		{ 
			get; 
			set;			
		}
		
		void ChangeFreshnessValueId(uint value);
	}
}
