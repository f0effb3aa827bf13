using System.Collections.Generic;

namespace Vector.SymbolAccess
{
	/// <summary>
	/// Service field; Clone returns a separate item of the same interface.
	/// </summary>
	public interface IServiceFieldItem : ISymbolItem
	{
        /// <summary>
        /// Clones this service Field item.
        /// </summary>
        /// <returns>the cloned service field item</returns>
        IServiceFieldItem Clone();
		string  LongName { get; }
		string  Network { get; }
		string  TxNodeName { get; }
		string  PackageAndServiceInterface { get; }
		uint  ServiceInstanceId { get; }
		uint  MajorVersion { get; }
		uint  MinorVersion { get; }
		string  NetworkName { get; }
		/// <summary>
		/// Upper bounds of the dimensions, one entry per dimension.
		/// </summary>
		IList<long>  DimensionUpperBounds { get; }
		IList<string>  EventGroups { get; }
	}
}
