/*
 * Server SD config that redeclares the seven ISDConfig properties, hiding them. It adds a double
 * OfferCycleTime with ChangeOfferCycleTime.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ISDServerConfig : ZenraRo.FunctionBus.ISDServerConfig, ISDConfig 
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
		
		/// <summary>
		/// This is the only member here with no counterpart in ISDConfig.
		/// </summary>
		double OfferCycleTime
		{ 
			get; 
			set;			
		}
		
		void ChangeOfferCycleTime(double value);
	}
}
