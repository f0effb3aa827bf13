/*
 * Enumerations for a relation's assignment kind and its mapping kind.
 */
namespace JaldaNex.MappingDialog.DataModel
{
  public enum AssignmentType
  {
    OnChange,
    OnUpdate
  }

  public enum MappingTypes
  {
    eNone,
    eSymbolMapping,
    eNamespaceMapping
  }
}
