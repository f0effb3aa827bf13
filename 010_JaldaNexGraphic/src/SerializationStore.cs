/*
 * Holds the graphic window's layout values with defaults and moves them to and from a
 * SerializationInfo. Serialize raises Serializing first, so a handler can copy a view's current
 * layout into the properties, then writes ten named values, with enums as ints. Deserialize walks
 * only the entries present and sets the fields whose names it knows. Missing entries keep their
 * defaults or earlier values, and unknown names are ignored. It raises no event, so a view has to
 * read the properties after it returns.
 */
using System;
using System.Runtime.Serialization;

namespace JaldaNex.Graphic
{
  /// <summary>
  /// Keeps the layout of the graphic window (legend, navigator, scroll buttons) while no view
  /// exists and writes it into / reads it from the component's serialization info.
  /// </summary>
  internal class SerializationStore
  {
    #region Constants

    /// <summary>
    /// Entry names in the SerializationInfo; renaming one leaves older stored values under the old
    /// name unread.
    /// </summary>
    private const string cLegendExpanded = "LegendExpanded";
    private const string cLegendPanelWidth = "LegendPanelWidth";
    private const string cLegendPanelHeight = "LegendPanelHeight";
    private const string cLegendPosition = "LegendPosition";
    private const string cNavigatorVisible = "NavigatorVisible";
    private const string cAllowNavigation = "AllowNavigation";
    private const string cScrollButton1Command = "ScrollButton1Command";
    private const string cScrollButton2Command = "ScrollButton2Command";
    private const string cScrollSignalsButton1Command = "ScrollSignalsButton1Command";
    private const string cScrollSignalsButton2Command = "ScrollSignalsButton2Command";

    #endregion

    #region Members

    /// <summary>
    /// Defaults that stay in effect when no stored entry replaces them.
    /// </summary>
    private bool mLegendExpanded = true;
    private int mLegendPanelWidth = 200;
    private int mLegendPanelHeight = 120;
    private Position mLegendPosition = Position.Left;
    private bool mNavigatorVisible = true;
    private bool mAllowNavigation = true;
    private GraphicCommandID mScrollButton1Command = GraphicCommandID.ShiftLeft;
    private GraphicCommandID mScrollButton2Command = GraphicCommandID.ShiftRight;
    private GraphicCommandID mScrollSignalsButton1Command = GraphicCommandID.ShiftSignalDown;
    private GraphicCommandID mScrollSignalsButton2Command = GraphicCommandID.ShiftSignalUp;

    #endregion

    /// <summary>
    /// Raised before the values are written, so a view can store its current layout first.
    /// </summary>
    public event EventHandler Serializing;

    #region Properties

    public bool LegendExpanded
    {
      get { return mLegendExpanded; }
      set { mLegendExpanded = value; }
    }

    public int LegendPanelWidth
    {
      get { return mLegendPanelWidth; }
      set { mLegendPanelWidth = value; }
    }

    public int LegendPanelHeight
    {
      get { return mLegendPanelHeight; }
      set { mLegendPanelHeight = value; }
    }

    public Position LegendPosition
    {
      get { return mLegendPosition; }
      set { mLegendPosition = value; }
    }

    public bool NavigatorVisible
    {
      get { return mNavigatorVisible; }
      set { mNavigatorVisible = value; }
    }

    public bool AllowNavigation
    {
      get { return mAllowNavigation; }
      set { mAllowNavigation = value; }
    }

    public GraphicCommandID ScrollButton1Command
    {
      get { return mScrollButton1Command; }
      set { mScrollButton1Command = value; }
    }

    public GraphicCommandID ScrollButton2Command
    {
      get { return mScrollButton2Command; }
      set { mScrollButton2Command = value; }
    }

    public GraphicCommandID ScrollSignalsButton1Command
    {
      get { return mScrollSignalsButton1Command; }
      set { mScrollSignalsButton1Command = value; }
    }

    public GraphicCommandID ScrollSignalsButton2Command
    {
      get { return mScrollSignalsButton2Command; }
      set { mScrollSignalsButton2Command = value; }
    }

    #endregion

    #region Serialization

    /// <summary>
    /// Writes the layout; the view (if any) updates the store first through Serializing.
    /// </summary>
    public void Serialize(SerializationInfo info)
    {
      // Handlers run synchronously, so whatever they assign to the properties is what gets written
      // below.
      if (Serializing != null)
      {
        Serializing(this, EventArgs.Empty);
      }

      info.AddValue(cLegendExpanded, mLegendExpanded);
      info.AddValue(cLegendPanelWidth, mLegendPanelWidth);
      info.AddValue(cLegendPanelHeight, mLegendPanelHeight);
      // Enums are stored by their numeric value, so reordering Position or GraphicCommandID
      // members changes what older data maps to.
      info.AddValue(cLegendPosition, (int)mLegendPosition);
      info.AddValue(cNavigatorVisible, mNavigatorVisible);
      info.AddValue(cAllowNavigation, mAllowNavigation);
      info.AddValue(cScrollButton1Command, (int)mScrollButton1Command);
      info.AddValue(cScrollButton2Command, (int)mScrollButton2Command);
      info.AddValue(cScrollSignalsButton1Command, (int)mScrollSignalsButton1Command);
      info.AddValue(cScrollSignalsButton2Command, (int)mScrollSignalsButton2Command);
    }

    /// <summary>
    /// Reads the layout; values missing from older data keep their defaults.
    /// </summary>
    public void Deserialize(SerializationInfo info)
    {
      // Enumerating the entries instead of asking for each key avoids the SerializationException
      // that GetBoolean or GetInt32 throws for a name that is absent.
      foreach (SerializationEntry entry in info)
      {
        // Names not listed fall through the switch without effect.
        switch (entry.Name)
        {
          case cLegendExpanded:
            mLegendExpanded = info.GetBoolean(cLegendExpanded);
            break;
          case cLegendPanelWidth:
            mLegendPanelWidth = info.GetInt32(cLegendPanelWidth);
            break;
          case cLegendPanelHeight:
            mLegendPanelHeight = info.GetInt32(cLegendPanelHeight);
            break;
          case cLegendPosition:
            // The int is cast without a check; a number that no Position member has is kept as it
            // is.
            mLegendPosition = (Position)info.GetInt32(cLegendPosition);
            break;
          case cNavigatorVisible:
            mNavigatorVisible = info.GetBoolean(cNavigatorVisible);
            break;
          case cAllowNavigation:
            mAllowNavigation = info.GetBoolean(cAllowNavigation);
            break;
          case cScrollButton1Command:
            mScrollButton1Command = (GraphicCommandID)info.GetInt32(cScrollButton1Command);
            break;
          case cScrollButton2Command:
            mScrollButton2Command = (GraphicCommandID)info.GetInt32(cScrollButton2Command);
            break;
          case cScrollSignalsButton1Command:
            mScrollSignalsButton1Command = (GraphicCommandID)info.GetInt32(cScrollSignalsButton1Command);
            break;
          case cScrollSignalsButton2Command:
            mScrollSignalsButton2Command = (GraphicCommandID)info.GetInt32(cScrollSignalsButton2Command);
            break;
        }
      }
    }

    #endregion
  }
}
