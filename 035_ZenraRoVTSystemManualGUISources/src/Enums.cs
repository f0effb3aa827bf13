/*
 * Declares plain enums used across the manual GUI for board, channel and module kinds, dialog
 * pages, LED colours, label sizes, serial actions, value types, toolbar events and view settings.
 * Unlike the code-generation enums, they carry no attributes, only explicit values.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources
{
  /// <summary>
  /// Unknown is 0, so an ApplicationBoardType left at its default reads as Unknown.
  /// </summary>
  public enum ApplicationBoardType
  {
    Unknown = 0,
    VT7870 = 1,
    VT7820 = 2,
  }

  public enum ChannelType
  {
    VT1004Channel = 0,
    VT2004PotiChannel = 1,
    VT2004Channel = 2,
    VT2516Channel = 3,
    VT6104Channel = 4,
    VT6204Channel = 5,
    VT7001Sup1 = 6,
    VT7001Sup2 = 7,
    VT7001SupInt = 8,
    VT7001Output = 9,
    VT7900Channel = 10,
    VT2816Channel = 11,
    VT2820Channel = 12,
    VT2848Channel = 13,
    VT2710ChannelDio = 14,
    VT2710ChannelPiggy = 15,
    VT2710ChannelUart = 16,
    VT2710ChannelLvds = 17,
    VT2710ChannelSpi = 18,
    VT2710ChannelI2C = 19,
    VT2710ChannelRs485 = 20,
    VT2832Channel = 21,
    VT6306Channel = 22,
    /// <summary>
    /// Unknown sits last with value 23, after the numbered channel kinds, whereas ModuleType places
    /// Unknown at 14, followed by Custom at 15.
    /// </summary>
    Unknown = 23,
  }

  public enum ConfigDialogPages
  {
    General = 0,
    CodeGen = 1,
    DocGenPdf = 2,
    DocGenTxt = 3,
    DocGenCsv = 4,
    DocGenImg = 5,
  }

  public enum LEDColors
  {
    Red = 0,
    Green = 1,
    Blue = 2,
    Yellow = 3,
    Orange = 4,
  }

  public enum LabelFontSize
  {
    Normal = 0,
    Small = 1,
    Smallest = 2,
  }

  public enum ModuleType
  {
    VT1004 = 0,
    VT2004 = 1,
    VT2516 = 2,
    VT6104 = 3,
    VT6204 = 4,
    VT7001 = 5,
    VT7900 = 6,
    VT2816 = 7,
    VT2820 = 8,
    VT2848 = 9,
    VT2710 = 10,
    VT2832 = 11,
    VT6306 = 12,
    VT6000 = 13,
    Unknown = 14,
    Custom = 15,
  }

  public enum RS232Action
  {
    Sent = 0,
    Received = 1,
    Error = 2,
  }

  public enum SVValueType
  {
    /// <summary>
    /// Unknown is -1, which keeps 0 for Integer.
    /// </summary>
    Unknown = -1,
    Integer = 0,
    Double = 1,
    Boolean = 2,
    DoubleArray = 3,
    BooleanArray = 4,
  }

  public enum ToolbarEventType
  {
    SwitchToFrontView = 0,
    SwitchToBackView = 1,
    SwitchToSimpleView = 2,
    ZoomIn = 3,
    ZoomOut = 4,
  }

  public enum ViewMode
  {
    Schematic = 0,
    Physical = 1,
  }

  public enum ViewType
  {
    Front = 0,
    Back = 1,
    Both = 2,
    Simple = 3,
  }
}
