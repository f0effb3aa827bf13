namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IPathService
    {
        /// <summary>
        /// Registers a path relative to the panel file, to be updated when the panel moves.
        /// </summary>
        void Register(IHostPanel panel, RelativePath relativePath);

        void Unregister(IHostPanel panel, RelativePath relativePath);

        /// <summary>
        /// Tells the service that the panel's file path changed.
        /// </summary>
        void PathChanged(IHostPanel panel);
    }
}
