/*
 * Asks the user to pick offline source files and returns their paths.
 */
using System.Collections.Generic;

namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IOfflineSourceFileChooserService
    {
        IEnumerable<string> LetUserChooseOfflineSourceFiles();
    }
}
