// Stand-in for the maker's curve editor change handler (namespace JaldaNex.GraphicalEditor.Model.ModelEvents).
namespace JaldaNex.GraphicalEditor.Model.ModelEvents
{
    /// <summary>
    /// Handles a change of a curve model.
    /// </summary>
    public delegate void ConfigurationChangedEventHandler(object sender, ConfigurationChangedEventArgs e);
}
