/*
 * Maps each TreeListIcons value to an image from the Images resources, for tree entries such as
 * networks, ECUs, sensors and frames, and for context-menu actions such as copy, paste, import and
 * export. The lookup is stateless and static, so callers use it without creating an instance.
 */
using System.Drawing;
using ZenraRo.SensorConfigurator.Resources.Images;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support
{
    class NavigationIconFactory
    {
        public static Image GetIcon(TreeListIcons icon)
        {
            switch (icon)
            {
                case TreeListIcons.Network: return Images.Network;
                case TreeListIcons.Channel: return Images.Channel;
                case TreeListIcons.Ecu: return Images.Ecu;
                case TreeListIcons.Sensor: return Images.Sensor;
                case TreeListIcons.Signal: return Images.Signal;
                case TreeListIcons.TimeSlot: return Images.TimeSlot;
                case TreeListIcons.Frame: return Images.Frame;
                case TreeListIcons.SignalGroup: return Images.SignalGroup;
                case TreeListIcons.Copy: return Images.copy;
                case TreeListIcons.Paste: return Images.paste;
                case TreeListIcons.Delete: return Images.delete;
                case TreeListIcons.Import: return Images.Import;
                case TreeListIcons.Export: return Images.Export;
                // The add entries of the context menu show the icon of what they add.
                case TreeListIcons.Add: return Images.Channel;
                case TreeListIcons.AddSignal: return Images.Signal;
                case TreeListIcons.AddTimeSlot: return Images.TimeSlot;
                case TreeListIcons.AddSensor: return Images.Sensor;
                case TreeListIcons.AddFrame: return Images.Frame;
                // Remove reuses the same image as Delete.
                case TreeListIcons.Remove: return Images.delete;

                // Any value without a case here, including an integer cast to TreeListIcons
                // outside its defined members, throws ArgumentOutOfRangeException naming the icon
                // parameter instead of returning null.
                default : 
                    throw new System.ArgumentOutOfRangeException("icon");
            }
        }
    }
}
