/*
 * Client SD config that redeclares all seven ISDConfig properties, hiding them, and adds no
 * members. Its Change methods come only from ISDConfig.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ISDClientConfig : ZenraRo.FunctionBus.ISDClientConfig, ISDConfig 
    {		
		uint TTL
		{ 
			get; 
			set;			
		}		
		
		double ResponseDelayMin
		{ 
			get; 
			set;			
		}		

		double ResponseDelayMax
		{ 
			get; 
			set;			
		}		

		double InitialDelayMin
		{ 
			get; 
			set;			
		}		

		double InitialDelayMax
		{ 
			get; 
			set;			
		}		

		double InitialRepetitionsBaseDelay
		{ 
			get; 
			set;			
		}		
		
		uint InitialRepetitionsMax
		{ 
			get; 
			set;			
		}		

	}
}
