using System;
using System.ComponentModel;
using System.Windows.Forms;
using JaldaNex.Trace.Properties;

namespace JaldaNex.Trace
{
  /// <summary>
  /// This class is specific to the type of Control that is to be displayed
  /// in the QuickFilter pane and implements all properties and methods
  /// required for the interface
  /// </summary>
  public class QuickSearchItem : LinkLabel
  {
    private String mQSDescription;
    private Int32 mQSIndex;
    private Keys mVKey;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="index">QuickSearchItem index</param>
    /// <param name="name">QuickSearchItem name</param>
    /// <param name="toolTip">Tooltip of QuickSearchItem</param>
    /// <param name="vKey">Virtual key of jumping to QuickSearchItem</param>
    public QuickSearchItem(Int32 index, String name, string toolTip, Keys vKey)
    {
      // The index is kept apart from the text, so a label change does not alter which quick search
      // the item selects.
      mQSIndex = index;
      // The tooltip text is kept for QSDescription only; it is not put on the link label itself.
      mQSDescription = toolTip;
      this.Text = name;
      this.mVKey = vKey;
      // With Keys.None no shortcut suffix is shown and the label is just the name.
      if (mVKey != Keys.None)
      {
        // The Keys converter gives the key's display name, e.g. name "Next" and key F3 give the
        // text "Next (F3)".
        this.Text += " (" + TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString(mVKey) + ")";
      }
    }

    /// <summary>
    /// Gets the index of QuickSearchItem
    /// </summary>
    internal Int32 QSIndex
    {
      get
      {
        return this.mQSIndex;
      }
    }

    /// <summary>
    /// Gets the description of QuickSearchItem
    /// </summary>
    internal string QSDescription
    {
      get
      {
        return this.mQSDescription;
      }
    }
  }
}
