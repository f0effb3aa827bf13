/*
 * Adds a dialog by command name, optionally with a display name and page.
 */
namespace Vector.Common.Forms
{
	public interface IFavoritesManager
	{
		void AddDialogToFavorites(string dialogCommandName);
		void AddDialogToFavorites(string dialogCommandName, string customDisplayName, int pageID);
	}
}
