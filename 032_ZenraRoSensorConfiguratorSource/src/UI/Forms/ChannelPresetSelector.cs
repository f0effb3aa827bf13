/*
 * Lets the user pick a sensor preset by protocol: the constructor builds one settings page per
 * sensor type from the page factory and adds a navigation entry only for each type the license
 * enables. Choosing an entry, or opening the dialog, goes through HandleProtocolSelected, which
 * syncs the list selection, puts that type's page into the settings panel and remembers the type
 * in a static field so a later dialog opens on the same protocol. On OK the preset is read from
 * whichever page is currently shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Resources;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.PresetManagement;
using ZenraRo.SensorConfigurator.Source.UI.Common;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Presets;
using ZenraRo.SensorConfigurator.Resources.Strings;
using Util = ZenraRo.SensorConfigurator.Source.UI.Common.GuiUtils;

namespace ZenraRo.SensorConfigurator.Source.UI.Forms
{
    /// <summary>
    /// This dialog is used to setup a new channel by choosing one of the predefined presets from our device list.
    /// </summary>
    internal partial class ChannelPresetSelector : SizePersistingForm
    {
        #region Fields
        private readonly IHelpPresenter mHelpPresenter;
        private readonly List<ListViewItem> mNavButtons;
        /// <summary>
        /// One page per sensor type; a type is absent when the factory returned null for it.
        /// </summary>
        private readonly Dictionary<SensorTypes, PresetPageBase> mPages;

        public Preset SelectedPreset;
        /// <summary>
        /// Static, so the last chosen protocol outlives this dialog instance and is restored by
        /// OnLoad in the next one.
        /// </summary>
        private static SensorTypes _lastSelection;
        /// <summary>
        /// Set while HandleProtocolSelected changes item selection in code, so
        /// OnNavSelectionChanged ignores the events this raises.
        /// </summary>
        private bool mEventLock;
        #endregion Fields

        #region Constructors
        public ChannelPresetSelector(IHelpPresenter helpPresenter)
        {
            InitializeComponent();

            mHelpPresenter = helpPresenter;

            mPages = new Dictionary<SensorTypes, PresetPageBase>();
            var values = Enum.GetValues(typeof(SensorTypes));
            foreach (SensorTypes val in values)
            {
                var p = PresetPageFactory.CreatePresetPageForSensorType(val);
                // The ContainsKey check keeps the first page if the enum has several names for one
                // value.
                if (p != null && !mPages.ContainsKey(val))
                {
                    p.Dock = DockStyle.Fill;
                    mPages.Add(val, p);
                }
            }

            mNavButtons = new List<ListViewItem>();

            //enable only available devices
            if (LicenseManager.Instance.IsPsi5Available)
            {
                CreateNavButton(SensorTypes.Psi5, FixedStrings.NetworkNamePsi5);
            }

            if (LicenseManager.Instance.IsSentAvailable)
            {
                CreateNavButton(SensorTypes.Sent, FixedStrings.NetworkNameSent);
            }

            if (LicenseManager.Instance.IsSpiAvailable)
            {
                CreateNavButton(SensorTypes.Spi, FixedStrings.NetworkNameSpi);
            }

            if (LicenseManager.Instance.IsI2CAvailable)
            {
                CreateNavButton(SensorTypes.I2C, FixedStrings.NetworkNameI2c);
            }
            
        }
        #endregion Constructors

        #region Methods
        private void CreateNavButton(SensorTypes type, string text)
        {
            var newItem = new ListViewItem { Text = text, Tag = type };
            mNavButtons.Add(newItem);
            mNavList.Items.Add(newItem);
        }

        private void HandleProtocolSelected(SensorTypes type)
        {
            // Setting Selected raises SelectedIndexChanged; without the lock each change would
            // call back into this method.
            mEventLock = true;
            foreach (var button in mNavButtons)
            {
                var buttonType = (SensorTypes)button.Tag;
                button.Selected = (buttonType == type);
            }
            mEventLock = false;
            // Drawing is paused so the swap of pages shows no half-drawn panel.
            Util.SuspendDrawing(this);
            mPnlSettings.Controls.Clear();
            mPnlSettings.Controls.Add(mPages[type]);
            Util.ResumeDrawing(this);
            _lastSelection = type;
        }

        /// <summary>
        /// SelectedPreset stays unchanged when no page is shown; the button's OK result closes the
        /// dialog either way.
        /// </summary>
        private void OnBtnOkClick(object sender, EventArgs e)
        {
            if (mPnlSettings.Controls.Count > 0)
            {
                var selectedPage = mPnlSettings.Controls[0] as PresetPageBase;
                if (selectedPage != null)
                {
                    SelectedPreset = selectedPage.SelectedPreset;
                }
            }
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                mHelpPresenter.ShowHelpPage(HelpPages.PresetSelctionDialog);
            }
        }

        private void OnLoad(object sender, EventArgs e)
        {
            HandleProtocolSelected(_lastSelection);
            mNavList.Select();
        }

        private void OnMBtnhelpClick(object sender, EventArgs e)
        {
            // Reuses the F1 path so both ways of asking for help open the same page.
            OnKeyDown(this, new KeyEventArgs(Keys.F1));
        }

        private void OnNavSelectionChanged(object sender, EventArgs e)
        {
            if (mEventLock)
            {
                return;
            }

            // Also skips the event raised while the old item is deselected and nothing is selected
            // yet.
            if (mNavList.SelectedItems.Count != 1)
            {
                return;
            }

            var type = (SensorTypes)mNavList.SelectedItems[0].Tag;
            HandleProtocolSelected(type);
        }
        #endregion Methods
    }
}
