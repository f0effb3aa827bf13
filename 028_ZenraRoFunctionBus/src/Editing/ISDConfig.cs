/*
 * Shared SD timing settings: a uint TTL, min and max pairs for the response and initial delays as
 * doubles, a base delay for initial repetitions and a uint repetition cap. Each comes with a
 * Change method. The client and server SD configs derive from it and redeclare these properties.
 */
namespace ZenraRo.FunctionBus.Editing
{
    public interface ISDConfig : ZenraRo.FunctionBus.ISDConfig, IFunctionBusObject 
    {		
		uint TTL
		{ 
			get; 
			set;			
		}
		
		void ChangeTTL(uint value);
		
		double ResponseDelayMin
		{ 
			get; 
			set;			
		}
		
		void ChangeResponseDelayMin(double value);
		
		double ResponseDelayMax
		{ 
			get; 
			set;			
		}
		
		void ChangeResponseDelayMax(double value);
		
		double InitialDelayMin
		{ 
			get; 
			set;			
		}
		
		void ChangeInitialDelayMin(double value);
		
		double InitialDelayMax
		{ 
			get; 
			set;			
		}
		
		void ChangeInitialDelayMax(double value);
		
		double InitialRepetitionsBaseDelay
		{ 
			get; 
			set;			
		}
		
		void ChangeInitialRepetitionsBaseDelay(double value);
		
		uint InitialRepetitionsMax
		{ 
			get; 
			set;			
		}
		
		void ChangeInitialRepetitionsMax(uint value);
        }
}
