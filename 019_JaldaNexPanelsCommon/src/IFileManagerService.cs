namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IFileManagerService
    {
        /// <summary>
        /// The folder last used for files with these extensions.
        /// </summary>
        string GetFolderForFileExtension(string extensions);

        void SetFolderForFileExtension(string extensions, string folder);
    }
}
