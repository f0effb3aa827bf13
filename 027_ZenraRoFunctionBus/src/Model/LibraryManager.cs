namespace ZenraRo.FunctionBus
{
    /// <summary>
    /// Holds the library the application works on.
    /// </summary>
    public interface IFunctionBusLibraryManager
    {
        Editing.IFunctionBusLibrary Library { get; }
    }

    /// <summary>
    /// Entry point of the data model: the library manager the application set.
    /// </summary>
    public static class DataModelComponent
    {
        public static IFunctionBusLibraryManager LibraryManager { get; set; }
    }
}
