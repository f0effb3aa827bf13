/*
 * Contract for a source that raises OnIconSelection events to its subscribers.
 */
namespace Vector.Common.DevExpress
{
	public interface IIconSelector
	{
		event OnIconSelectionEventHandler OnIconSelection;
	}
}
