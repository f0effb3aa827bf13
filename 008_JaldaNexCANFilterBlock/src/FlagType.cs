/*
 * Three-valued flag setting of Yes, No or Ignore, where Yes is the default zero value.
 */
namespace JaldaNex.CAN.FilterBlock
{
    internal enum FlagType
    {
        Yes,
        No,
        Ignore
    }
}
