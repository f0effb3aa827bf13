using System;
using System.Collections.Generic;
using ZenraRo.FunctionBus.ApiImpl;
using tSOMEIPServiceFEPVectorList = System.Collections.Generic.IEnumerable<ZenraRo.FunctionBus.IServiceFEP>;
namespace ZenraRo.FunctionBus
{
	/// <summary>
	/// Only holds the API version number; the constructor does nothing and all useful state is
	/// static.
	/// </summary>
	public class SOMEIPBindingApiInfo
	{
    	public SOMEIPBindingApiInfo()
        {
        }

    	/// <summary>
        /// Returns the version of the API bound to the application.
        /// </summary>
		public static uint Version
		{
			// Fixed at 1 for every caller; a change here changes what bound applications see.
			get { return 1u; }
		}
	}
}
