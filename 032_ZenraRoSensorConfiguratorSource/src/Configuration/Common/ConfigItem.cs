using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.Configuration.Common
{
  /// <summary>
  /// Base class for configuration tree nodes. The default implementations do nothing, so leaves
  /// need not override them.
  /// </summary>
  public abstract class ConfigItem
  {
    /// <summary>
    /// Method to be overridden in subclasses that do cleanups after importing sensor configurations.
    /// This method is also called by configuration updates.
    /// </summary>
    /// <param name="lastAddedItem">The last item added by an import process (might be NULL). 
    /// Useful to know in the cleanup method which items are related to this one.</param>
    public virtual void DoPostImportCleanup(ConfigItem lastAddedItem)
    {
    }

    /// <summary>
    /// Issue removal of the given item to the corresponding parent.
    /// Parents containing childs override this method.
    /// Needed for a better propagation of delete actions from the flat (!) lists in the GUI controls.
    /// </summary>
    /// <param name="item">The actual item to delete</param>
    public virtual void RemoveItem(ConfigItem item)
    {
    }
  }
}
