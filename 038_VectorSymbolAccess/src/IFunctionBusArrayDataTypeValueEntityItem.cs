/*
 * Value-entity item contract that adds read-only parameter directions and an integer index.
 */
using System;

namespace Vector.SymbolAccess
{
	public interface IFunctionBusArrayDataTypeValueEntityItem : IFunctionBusValueEntityItem
	{
		VParameterDirections  ParameterDirections { get; }
		int  Index { get; }
	}
}
