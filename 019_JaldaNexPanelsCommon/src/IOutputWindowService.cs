namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Host service, registered in the ServiceContainer.
    /// </summary>
    public interface IOutputWindowService
    {
        void Add(OutputMessage message);
    }
}
