// Host stand-in: the host's favourites list, which the kit's dialogs add themselves to (Vector.Common.Forms.IFavoritesManager).
using System;
using System.Collections.Generic;
using Vector.Common.Forms;

namespace HostStart
{
    /// <summary>
    /// Keeps the dialogs added to the favourites in memory.
    /// </summary>
    public class FavoritesManager : IFavoritesManager
    {
        /// <summary>
        /// The favourites: dialog command name, display name (or null) and page (-1 for none).
        /// </summary>
        public List<Tuple<string, string, int>> Favorites { get; } = new List<Tuple<string, string, int>>();

        public void AddDialogToFavorites(string dialogCommandName)
        {
            AddDialogToFavorites(dialogCommandName, null, -1);
        }

        public void AddDialogToFavorites(string dialogCommandName, string customDisplayName, int pageID)
        {
            Favorites.Add(Tuple.Create(dialogCommandName, customDisplayName, pageID));
            Console.WriteLine("Favorite added: {0}", customDisplayName ?? dialogCommandName);
        }
    }
}
