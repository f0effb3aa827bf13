/*
 * Builds the settings page control that matches a configuration item by looking its runtime type
 * up in a fixed table of config-type to page-type pairs. The lookup walks the table in order and
 * takes the first pair whose config type the item is an instance of. It then creates the page by
 * reflection, passing the item to the page's constructor, attaches the caller's service and docks
 * the page to fill its container. A null item, or an item that no pair matches, gives null rather
 * than an exception.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Lvds;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Rs485;
using ZenraRo.SensorConfigurator.Source.Configuration.Sent;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;
using ZenraRo.SensorConfigurator.Source.Configuration.Uart;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2C;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.I2c;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Lvds;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Psi5;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Rs485;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Sent;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Spi;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Uart;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Settings
{
  /// <summary>
  /// Factory to create right settings page
  /// </summary>
  internal class SettingsPageFactory
  {
    /// <summary>
    /// Order matters because matching uses IsInstanceOfType, which also accepts derived types, so a
    /// config type that derives from another listed type must appear before its base or it will get
    /// the base's page. Each page type needs a public constructor that accepts its config item, or
    /// Activator.CreateInstance throws.
    /// </summary>
    private static readonly List<Tuple<Type, Type> > ControlMap = new List<Tuple<Type, Type>>
    {
      new Tuple<Type, Type>(typeof (Psi5Config), typeof (SettingsPagePsi5)),
      new Tuple<Type, Type>(typeof (Psi5ChannelConfig),typeof (SettingsPageChannelPsi5)),
      new Tuple<Type, Type>(typeof (Psi5EcuConfig),typeof (SettingsPageEcuPsi5)),
      new Tuple<Type, Type>(typeof (Psi5SensorConfig),typeof (SettingsPageSensorPsi5)),
      new Tuple<Type, Type>(typeof (Psi5TimeSlotConfig),typeof (SettingsPageTimeSlotPsi5)),
      new Tuple<Type, Type>(typeof (Psi5SignalConfig),typeof (SettingsPageSignalPsi5)),
      new Tuple<Type, Type>(typeof (SentConfig),typeof (SettingsPageSent)),
      new Tuple<Type, Type>(typeof (SentChannelConfig),typeof (SettingsPageChannelSent)),
      new Tuple<Type, Type>(typeof (SentEcuConfig),typeof (SettingsPageEcuSent)),
      new Tuple<Type, Type>(typeof (SentSensorConfig),typeof (SettingsPageSensorSent)),
      new Tuple<Type, Type>(typeof (SentSignalConfig),typeof (SettingsPageSignalSent)),
      new Tuple<Type, Type>(typeof (UartConfig),typeof (SettingsPageUart)),
      new Tuple<Type, Type>(typeof (UartChannelConfig),typeof (SettingsPageChannelUart)),
      new Tuple<Type, Type>(typeof (LvdsConfig),typeof (SettingsPageLvds)),
      new Tuple<Type, Type>(typeof (LvdsChannelConfig),typeof (SettingsPageChannelLvds)),
      new Tuple<Type, Type>(typeof (SpiConfig),typeof (SettingsPageSpi)),
      new Tuple<Type, Type>(typeof (SpiChannelConfig),typeof (SettingsPageChannelSpi)),
      new Tuple<Type, Type>(typeof (SpiMasterConfig),typeof (SettingsPageMasterSpi)),
      new Tuple<Type, Type>(typeof (SpiSlaveConfig),typeof (SettingsPageSlaveSpi)),
     new Tuple<Type, Type>(typeof (SpiFrameConfig),typeof (SettingsPageFrameSpi)),
     new Tuple<Type, Type>(typeof (SpiSignalHolderConfig),typeof (SettingsPageSignalHolderSpi)),
     new Tuple<Type, Type>(typeof (SpiSignalConfig),typeof (SettingsPageSignalSpi)),
      new Tuple<Type, Type>(typeof (I2CConfig),typeof (SettingsPageI2C)),
      new Tuple<Type, Type>(typeof (I2CChannelConfig),typeof (SettingsPageChannelI2C)),
      new Tuple<Type, Type>(typeof (I2CMasterConfig),typeof (SettingsPageEcuI2C)),
      new Tuple<Type, Type>(typeof (I2CSlaveConfig),typeof (SettingsPageSensorI2C)),
       new Tuple<Type, Type>(typeof (I2CFrameConfig),typeof (SettingsPageFrameI2C)),
      new Tuple<Type, Type>(typeof (I2CSignalHolderConfig),typeof (SettingsPageSignalHolderI2C)),
      new Tuple<Type, Type>(typeof (I2CSignalConfig),typeof (SettingsPageSignalI2C)),
      new Tuple<Type, Type>(typeof (Rs485Config),typeof (SettingsPageRs485)),
      new Tuple<Type, Type>(typeof (Rs485ChannelConfig),typeof (SettingsPageChannelRs485)),

    };

    /// <summary>
    /// Creates a control that corresponds to the provided config item.
    /// </summary>
    /// <param name="item">Configuration item whose properties the control shall display.</param>
    /// <param name="service">The service instance provided by instantiator (parent) of that setting control.</param>
    /// <returns>UI control that corresponds to the provided configuration item.</returns>
    public static SettingsPageBase CreateSettingsPageForConfigItem(ConfigItem item, ISettingsPageService service)
    {
      // Callers must handle a null result, both here and when nothing in the table matches.
      if (item == null)
      {
        return null;
      }

      foreach (var controlMapItem in ControlMap)
      {
        // True for the listed type itself and for any type derived from it. For example, an item
        // of exactly SpiFrameConfig matches only if no earlier entry's type is a base of
        // SpiFrameConfig.
        if (controlMapItem.Item1.IsInstanceOfType(item))
        {
          // The item is the only constructor argument. The "as" cast yields null if the created
          // object is not a SettingsPageBase, and the loop then goes on to later entries.
          var control = Activator.CreateInstance(controlMapItem.Item2, new object[] { item }) as SettingsPageBase;
          if (control != null)
          {
            // The service is set only after construction, so a page constructor cannot use it.
            control.SettingsPageService = service;
            // Fill makes the page take up the whole client area of whatever parent it is added to.
            control.Dock = DockStyle.Fill;
            return control;
          }
        }
      }

      // Reached when no entry matches the item's type, or when every matching entry produced an
      // object that is not a SettingsPageBase.
      return null;
    }
  }
}
