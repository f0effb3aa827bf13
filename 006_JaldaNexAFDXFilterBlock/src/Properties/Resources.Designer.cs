using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace JaldaNex.AFDX.FilterBlock.Properties
{
  [DebuggerNonUserCode]
  [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
  internal class Resources
  {
    private static ResourceManager resourceMan;
    private static CultureInfo resourceCulture;

    internal Resources()
    {
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static ResourceManager ResourceManager
    {
      get
      {
        if (ReferenceEquals(resourceMan, null))
          resourceMan = new ResourceManager("JaldaNex.AFDX.FilterBlock.Properties.Resources", typeof (Resources).Assembly);
        return resourceMan;
      }
    }

    [EditorBrowsable(EditorBrowsableState.Advanced)]
    internal static CultureInfo Culture
    {
      get => resourceCulture;
      set => resourceCulture = value;
    }

    internal static string Activate => ResourceManager.GetString(nameof (Activate), resourceCulture);

    internal static Icon AddField => (Icon) ResourceManager.GetObject(nameof (AddField), resourceCulture);

    internal static Icon AddGroup => (Icon) ResourceManager.GetObject(nameof (AddGroup), resourceCulture);

    internal static string AllExcept => ResourceManager.GetString(nameof (AllExcept), resourceCulture);

    internal static string And => ResourceManager.GetString(nameof (And), resourceCulture);

    internal static string BAG => ResourceManager.GetString(nameof (BAG), resourceCulture);

    internal static string BagFlagsFilterTitle => ResourceManager.GetString(nameof (BagFlagsFilterTitle), resourceCulture);

    internal static string BagMaxToolTip => ResourceManager.GetString(nameof (BagMaxToolTip), resourceCulture);

    internal static string BagMinToolTip => ResourceManager.GetString(nameof (BagMinToolTip), resourceCulture);

    internal static Bitmap BlockFilter => (Bitmap) ResourceManager.GetObject(nameof (BlockFilter), resourceCulture);

    internal static string CbPassFilterText => ResourceManager.GetString(nameof (CbPassFilterText), resourceCulture);

    internal static string CbStopFilterText => ResourceManager.GetString(nameof (CbStopFilterText), resourceCulture);

    internal static string Deactivate => ResourceManager.GetString(nameof (Deactivate), resourceCulture);

    internal static Icon Delete => (Icon) ResourceManager.GetObject(nameof (Delete), resourceCulture);

    internal static string ErrorEmptyMax => ResourceManager.GetString(nameof (ErrorEmptyMax), resourceCulture);

    internal static string ErrorEmptyMin => ResourceManager.GetString(nameof (ErrorEmptyMin), resourceCulture);

    internal static string ErrorInvalidNumber => ResourceManager.GetString(nameof (ErrorInvalidNumber), resourceCulture);

    internal static string ErrorMaxLessMin => ResourceManager.GetString(nameof (ErrorMaxLessMin), resourceCulture);

    internal static string ErrorMinGreaterMax => ResourceManager.GetString(nameof (ErrorMinGreaterMax), resourceCulture);

    internal static string ETFragmentationError => ResourceManager.GetString(nameof (ETFragmentationError), resourceCulture);

    internal static string ETIntegrityError => ResourceManager.GetString(nameof (ETIntegrityError), resourceCulture);

    internal static string ETInvalidFrame => ResourceManager.GetString(nameof (ETInvalidFrame), resourceCulture);

    internal static string ETProtocolError => ResourceManager.GetString(nameof (ETProtocolError), resourceCulture);

    internal static string ETRedundancyError => ResourceManager.GetString(nameof (ETRedundancyError), resourceCulture);

    internal static string ETWrongInterface => ResourceManager.GetString(nameof (ETWrongInterface), resourceCulture);

    internal static Bitmap Filter => (Bitmap) ResourceManager.GetObject(nameof (Filter), resourceCulture);

    internal static Bitmap FilterButtonOff => (Bitmap) ResourceManager.GetObject(nameof (FilterButtonOff), resourceCulture);

    internal static Bitmap FilterButtonOn => (Bitmap) ResourceManager.GetObject(nameof (FilterButtonOn), resourceCulture);

    internal static string FSFrameIsFragmented => ResourceManager.GetString(nameof (FSFrameIsFragmented), resourceCulture);

    internal static string FSFrameIsRedundant => ResourceManager.GetString(nameof (FSFrameIsRedundant), resourceCulture);

    internal static string FSInterfaceIsB => ResourceManager.GetString(nameof (FSInterfaceIsB), resourceCulture);

    internal static string FSPacketIsSAP => ResourceManager.GetString(nameof (FSPacketIsSAP), resourceCulture);

    internal static string FSReassembledPacket => ResourceManager.GetString(nameof (FSReassembledPacket), resourceCulture);

    internal static Bitmap IconCollapse => (Bitmap) ResourceManager.GetObject(nameof (IconCollapse), resourceCulture);

    internal static Bitmap IconCollapse1 => (Bitmap) ResourceManager.GetObject(nameof (IconCollapse1), resourceCulture);

    internal static Bitmap IconExpand => (Bitmap) ResourceManager.GetObject(nameof (IconExpand), resourceCulture);

    internal static string LabelBlockFilter => ResourceManager.GetString(nameof (LabelBlockFilter), resourceCulture);

    internal static string LabelPassFilter => ResourceManager.GetString(nameof (LabelPassFilter), resourceCulture);

    internal static string MessageFilterTitle => ResourceManager.GetString(nameof (MessageFilterTitle), resourceCulture);

    internal static string MilliSec => ResourceManager.GetString(nameof (MilliSec), resourceCulture);

    internal static Icon MoveDown => (Icon) ResourceManager.GetObject(nameof (MoveDown), resourceCulture);

    internal static Icon MoveLeft => (Icon) ResourceManager.GetObject(nameof (MoveLeft), resourceCulture);

    internal static Icon MoveRight => (Icon) ResourceManager.GetObject(nameof (MoveRight), resourceCulture);

    internal static Icon MoveUp => (Icon) ResourceManager.GetObject(nameof (MoveUp), resourceCulture);

    internal static string MsgMessageExists => ResourceManager.GetString(nameof (MsgMessageExists), resourceCulture);

    internal static string MsgOneMessageExists => ResourceManager.GetString(nameof (MsgOneMessageExists), resourceCulture);

    internal static string MsgSeveralMessagesExists => ResourceManager.GetString(nameof (MsgSeveralMessagesExists), resourceCulture);

    internal static string Not => ResourceManager.GetString(nameof (Not), resourceCulture);

    internal static string Or => ResourceManager.GetString(nameof (Or), resourceCulture);

    internal static Bitmap PassFilter => (Bitmap) ResourceManager.GetObject(nameof (PassFilter), resourceCulture);

    internal static string RedundantFilterCondition => ResourceManager.GetString(nameof (RedundantFilterCondition), resourceCulture);

    internal static string RxAppFilterTitle => ResourceManager.GetString(nameof (RxAppFilterTitle), resourceCulture);

    internal static Bitmap ShowValuesOnly => (Bitmap) ResourceManager.GetObject(nameof (ShowValuesOnly), resourceCulture);

    internal static string StateActivated => ResourceManager.GetString(nameof (StateActivated), resourceCulture);

    internal static string StateDeactivated => ResourceManager.GetString(nameof (StateDeactivated), resourceCulture);

    internal static string StateIgnored => ResourceManager.GetString(nameof (StateIgnored), resourceCulture);

    internal static string TxAppFilterTitle => ResourceManager.GetString(nameof (TxAppFilterTitle), resourceCulture);

    internal static string WindowTitle => ResourceManager.GetString(nameof (WindowTitle), resourceCulture);
  }
}
