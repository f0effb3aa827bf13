/*
 * Adds registration to IGuiStrings: map a value-type key, optionally within a category, to a
 * display string.
 */
namespace JaldaNex.OfflineMode.GUI.Services.Interfaces
{
    internal interface IGuiEnumStringMapper : IGuiStrings
    {
        void SetStringMapping(System.ValueType key, string stringToMap);

        void SetStringMapping(System.ValueType key, object categoryKey, string stringToMap);
    }
}
