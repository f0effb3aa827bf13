/*
 * A single named filter property with a display name, a group, a read-only state and a string
 * value.
 */
namespace JaldaNex.CAN.FilterBlock
{
    internal interface IFilterProperty
    {
        string Name { get; }

        string DisplayName { get; }

        string Value { get; set; }

        string Group { get; }

        bool ReadOnly { get; }
    }
}
