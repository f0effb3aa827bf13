// Stand-in for the maker's curve editor change kinds (namespace JaldaNex.GraphicalEditor.Model.ModelEvents).
namespace JaldaNex.GraphicalEditor.Model.ModelEvents
{
    /// <summary>
    /// What changed in a curve model.
    /// </summary>
    public enum ConfChangeTypes
    {
        CtDataPointsUpdate = 0,
        CtDataPointsNoValid = 1,
    }
}
