namespace JaldaNex.MappingDialog.Interfaces
{
  /// <summary>
  /// Creates logical groups under a runtime group, either new by name or as a copy of an existing
  /// group. In both cases the parent group is set explicitly rather than taken from the source.
  /// </summary>
  public interface ILogicalGroupFactory
  {
    /// <summary>
    /// Creates a new ILogicalGroupModel.
    /// </summary>
    /// <param name="name">name of new created LogicalGroupModel</param>
    /// <param name="parentGroup">parent group of new created LogicalGroupModel</param>
    /// <returns>Created ILogicalGroupModel</returns>
    ILogicalGroupModel CreateGroupModel(string name, IRtGroupModel parentGroup);

    /// <summary>
    /// Creates an ILogicalGroupModel by copy costructor.
    /// </summary>
    /// <param name="logicalGroupModel">to be copied ILogicalGroupModel</param>
    /// <param name="parentGroup">parent group of new created LogicalGroupModel</param>
    /// <returns>Copied created ILogicalGroupModel</returns>
    ILogicalGroupModel CreateGroupModel(ILogicalGroupModel logicalGroupModel, IRtGroupModel parentGroup);
  }
}
