using System;
using System.Collections.Generic;

namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    /// <summary>
    /// Contract for importing AUTOSAR files. The usual flow is GetFileInfos or SupportGrouping,
    /// then PreImport, optionally MergeImportParameter, then Import, and finally Reset.
    /// CancelPreImport can interrupt a PreImport that is running long.
    /// </summary>
    public interface IAUTOSARImporter
    {
        /// <summary>
        /// Pre-Import of selected files to get additional information e.g. merging multiple selected files if possible i.e. that probably the given files describe the same bus
        /// </summary>
        /// <param name="files">Array of AUTOSAR file references</param>
        /// <returns>List of file information objects with added information e.g. the AUTOSAR version</returns>
        List<IAUTOSARFileInfo> GetFileInfos(string[] files);

        /// <summary>
        /// Returns last selected domain or an array of selected domains as object.
        /// In case of error exception will be thrown
        /// </summary>
        object Domains { get; }

        /// <summary>
        /// Check if the given files support grouping.
        /// </summary>
        /// <param name="files">A list of ARXML files</param>
        /// <returns>True if the files support grouping, false otherwise</returns>
        bool SupportGrouping(string[] files);
        
        /// <summary>
        /// Pre-Import of selected files for selection of VFileSet and other import settings
        /// </summary>
        /// <param name="domains">Array of already prepared AUTOSAR domains</param>
        /// <param name="importParameters">Returns additional VFileset adapted to AUTOSAR file selection</param>
        /// <returns>Import result structure</returns>
        IImportResult PreImport(IEnumerable<object> domains, out ImportParameters importParameters);

        /// <summary>
        /// Pre-Import of selected files for selection of VFileSet and other import settings
        /// </summary>
        /// <param name="filesPerDomain">Array of AUTOSAR file references</param>
        /// <param name="importParameters">Returns additional VFileset adapted to AUTOSAR file selection</param>
        /// <returns>Import result structure</returns>
        IImportResult PreImport(IEnumerable<IEnumerable<string>> filesPerDomain, out ImportParameters importParameters);

        /// <summary>
        /// Pre-Import of selected files for selection of VFileSet and other import settings
        /// </summary>
        /// <param name="files">Array of AUTOSAR file references</param>
        /// <param name="importParameters">Returns additional VFileset adapted to AUTOSAR file selection</param>
        /// <returns>Import result structure</returns>
        IImportResult PreImport(IEnumerable<string> files, out ImportParameters importParameters);

        /// <summary>
        /// Cancel functionality for long running parser functions
        /// </summary>
        void CancelPreImport();

        /// <summary>
        /// Merging of import parameters e.g. VFileset
        /// </summary>
        /// <param name="paramsOld">Old import parameter set</param>
        /// <param name="paramsNew">New import parameter set</param>
        /// <param name="paramsMerged">Import parameter set which combines both old and new within one setting</param>
        /// <returns>True if the merging was successful</returns>
        bool MergeImportParameter(ImportParameters paramsOld,
                                  ImportParameters paramsNew,
                                  out ImportParameters paramsMerged);

        /// <summary>
        /// Runs the actual import with the parameters gathered during pre-import. The parameters
        /// may be adjusted during the import, and the adjusted set is returned through
        /// adaptedImportParameters so the caller can keep it instead of the one it passed in.
        /// </summary>
        IImportResult Import(ImportParameters importParams, LibraryParameters libraryParameters, out ImportParameters adaptedImportParameters);

        /// <summary>
        /// Clean up domains etc. after pre-import
        /// </summary>
        void Reset();
    }
}
