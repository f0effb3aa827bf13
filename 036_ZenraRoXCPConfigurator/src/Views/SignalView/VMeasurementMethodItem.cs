/*
 * Wraps one XcpSignalReadMode value so it can be a drop-down list item. ToString shows the enum
 * name, and CompareTo sorts items by the enum's underlying value.
 */
namespace ZenraRo.XCPConfigurator.Views.SignalView
{
  using System;

  using Public;

  /// <summary>
  /// Encapsulates the XcpSignalReadMode enum to be used as a drop-down list item.
  /// </summary>
  internal class VMeasurementMethodItem : IComparable
  {
    #region Members

    private XcpSignalReadMode mReadMode;

    #endregion Members

    #region Constructor

    public VMeasurementMethodItem(XcpSignalReadMode readMode)
    {
      this.mReadMode = readMode;
    }

    #endregion Constructor

    #region Properties

    public XcpSignalReadMode ReadMode => this.mReadMode;

    #endregion Properties

    #region Methods

    public override string ToString()
    {      
      return this.mReadMode.ToString();
    }

    #endregion Methods

    #region IComparable implementation

    /// <summary>
    /// Any argument that is not a VMeasurementMethodItem, including null, returns -1, so this item
    /// sorts before it.
    /// </summary>
    public int CompareTo(object obj)
    {
      VMeasurementMethodItem item = obj as VMeasurementMethodItem;
      if (item != null)
      {
        return this.ReadMode.CompareTo(item.ReadMode);
      }

      return -1;
    }

    #endregion IComparable implementation
  }
}
