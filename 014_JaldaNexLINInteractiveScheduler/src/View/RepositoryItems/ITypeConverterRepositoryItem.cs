/*
 * Internal repository item with a settable type descriptor context.
 */
using System.ComponentModel;

namespace JaldaNex.LIN.InteractiveScheduler.View.RepositoryItems
{
	internal interface ITypeConverterRepositoryItem
	{
		ITypeDescriptorContext TypeDescriptorContext { get; set; }
	}
}
