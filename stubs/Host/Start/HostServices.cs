// Host stand-in: registers the host's services that the parts look up through ApplicationSeed.ApplicationAccess.
using ApplicationSeed;
using Vector.Common.Forms;

namespace HostStart
{
    /// <summary>
    /// The services the host offers every part.
    /// </summary>
    public static class HostServices
    {
        /// <summary>
        /// Registers the services; the program does this once at its start.
        /// </summary>
        public static void Register()
        {
            ApplicationAccess.RegisterService(typeof(IFavoritesManager), new FavoritesManager());
            ApplicationAccess.RegisterService(typeof(IFileSelectionService), new FileSelectionService());
        }
    }
}
