using System;
using System.Collections.Generic;
using JaldaNex.SignalGenerators;

namespace JaldaNex.A429.IG.Util
{
    /// <summary>
    /// This interface has merely been introduced to support better code re-use.
    /// </summary>
    public interface IUserDefinedSignalGeneratorImportProvider
    {
        /// <summary>
        /// Based on the implementation the user can import a file containing edit point data.
        /// </summary>
        /// <returns>A list of edit points.</returns>
        IList<EditPoint> ShowImportDialogForUserDefinedSignalGenerator(ref String lastUsedDirectoryPath);
    }
}
