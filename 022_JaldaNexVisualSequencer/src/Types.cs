/*
 * Image indices, image variants and help topic numbers: MaxCount equals the seven images before
 * it, NoImage is int.MaxValue, and ShowHelpPage casts each HelpTopic value to uint and passes it
 * to the application's ShowHelp.
 */
using System.Windows.Forms;
using JaldaNex.BasicTypes;

namespace JaldaNex.VisualSequencer
{
    // internal helper definitions
    internal enum EnumImage
    {
        Breakpoint,
        Group_Comment,
        Group_FlowControl,
        Group_SingleAction,
        Group_ContinuousAction,
        Group_Wait,
        Group_Write,
        MaxCount,
        NoImage = 0x7fffffff,
    }
    internal enum EnumImageType
    {
        Normal,
        Inactive,
    }

    internal enum HelpTopic
    {
        MainPage = 203,
        ConfigDialog = 208,
        CANRawMessageDialog = 209,
    }
}
