/*
 * Mediates between the sensor configuration dialog view, the sensor backend service and a help
 * presenter. The constructor clears the shared clipboard, copies the backend's native
 * configuration into a managed SensorConfig and records its hash. Navigator and settings-page
 * callbacks then edit that Configuration in place and tell the view to rebuild the tree, select an
 * item or refresh the current page. ApplyConfiguration validates the configuration and hands it
 * back to the backend only when its hash differs from the last one read or written. The name of
 * the last selected navigation item lives in a static field, written on closing and restored when
 * the next view initializes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.Sensor.Interfaces;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Backend.Interfaces;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Configuration.Common;
using ZenraRo.SensorConfigurator.Source.Configuration.Interfaces;
using ZenraRo.SensorConfigurator.Source.PresetManagement;
using ZenraRo.SensorConfigurator.Source.UI.Forms;
using ZenraRo.SensorConfigurator.Source.UI.Pages.Settings.Common;
using ZenraRo.SensorConfigurator.Source.UI.UserControls.Navigator.Support;
using ZenraRo.SensorConfigurator.Source.Validation;
using ZenraRo.SensorConfigurator.Source.Xml;

namespace ZenraRo.SensorConfigurator.Source.UI.Controllers
{
  internal class SensorConfigDialogController : INavigatorService, ISettingsPageService, IHelpPresenter
  {
    private readonly IHelpPresenter mHelpPresenter;
    private readonly ISensorService mSensorService;
    private readonly ISensorConfigDialog mView;
    /// <summary>
    /// Item whose settings page is currently shown; set to null when several items are selected,
    /// and used on closing to remember the selection.
    /// </summary>
    private ConfigItem mCurrentlySelectedItem;
    /// <summary>
    /// True only while HandleViewInitialized runs, so a close during initialization does not
    /// overwrite the remembered selection name.
    /// </summary>
    private bool mIsViewInitializing;
    /// <summary>
    /// Hash of the configuration as last read from or written to the backend; ApplyConfiguration
    /// compares against it to skip redundant writes.
    /// </summary>
    private int mLastConfigHash;
    /// <summary>
    /// Static, so it outlives this controller and lets the next dialog reselect the same item by
    /// name.
    /// </summary>
    private static string _lastSelectedItem;

    public SensorConfigDialogController(ISensorConfigDialog view, ISensorService service, IHelpPresenter helpPresenter)
    {
      mView = view;
      mSensorService = service;
      mHelpPresenter = helpPresenter;
      // The clipboard is a shared singleton, so clearing it here keeps items copied in an earlier
      // dialog from being pasted into this configuration.
      SensorClipboard.Instance.Clear();

      Configuration = new SensorConfig();
      service.CopyNativeToManagedConfig(Configuration);
      // Baseline hash taken right after loading, so applying an unedited configuration does not
      // write it back to the backend.
      mLastConfigHash = new SensorConfigHashCalculator().CalculateHash(Configuration);
    }

    #region INavigatorService implementation

    /// <summary>
    /// Removes each item, then rebuilds the tree; if no channels remain, the welcome page replaces
    /// the settings area.
    /// </summary>
    public void RemoveSpecificItemsFromConfig(IEnumerable<ConfigItem> items)
    {
      foreach (var item in items)
      {
        Configuration.RemoveItem(item);
      }
      mView.RecreateNavigationTree(true);
      if (!Configuration.HasChannels())
      {
        mView.ShowWelcomePage();
      }
    }

    public void DoDragDrop(List<ConfigItem> draggedItems, ConfigItem targetItem, bool hasCtrlModifier)
    {
      // Dropping onto one of the dragged items does nothing.
      if (draggedItems.Contains(targetItem))
      {
        return;
      }

      ConfigItem newItem = null;
      //check for IPasteTarget target
      if (targetItem is IPasteTarget)
      {
        // Each dragged item that is copyable and accepted by the target is cloned and the clone
        // pasted; without Ctrl the original is removed, making the drop a move. Only the last
        // pasted clone ends up selected, and newItem stays null if no item qualified.
        foreach (var draggedItem in draggedItems)
        {
          if (draggedItem is ICopyable && (targetItem as IPasteTarget).CanDrop(draggedItem))
          {
            var clone = (draggedItem as ICopyable).Copy();
            if (!hasCtrlModifier)
            {
              Configuration.RemoveItem(draggedItem);
            }
            (targetItem as IPasteTarget).Paste(clone, null);
            newItem = clone as ConfigItem;
          }
        }
      }
      // Cleanup and the tree rebuild run after every drop that reaches here, even when nothing was
      // pasted.
      Configuration.DoPostImportCleanup(null);
      mView.RecreateNavigationTree(false);
      mView.SelectNavigationItem(newItem, true);
    }

    public void CopyItems(IEnumerable<ConfigItem> items)
    {
      SensorClipboard.Instance.Copy(items);
    }

    public void PasteItemsAt(IEnumerable<ConfigItem> items)
    {
      // Paste returns null when nothing was pasted; otherwise the result is handled like a newly
      // added item and selected.
      var result = SensorClipboard.Instance.Paste(items);
      if (result != null)
      {
        HandleItemWasAddedInNavigator(result as ConfigItem);
      }
    }

    public void HandleItemWasRemovedInNavigator()
    {
      mView.RecreateNavigationTree(true);
      if (!Configuration.HasChannels())
      {
        mView.ShowWelcomePage();
      }
    }

    public void HandleItemWasDisabledInNavigator()
    {
      mView.RecreateNavigationTree(true);
      mView.RefreshCurrentSettingsPage();
    }

    public void HandleItemWasAddedInNavigator(ConfigItem item)
    {
      mView.RecreateNavigationTree(true);
      mView.SelectNavigationItem(item, true);
    }

    public void HandleXmlExportRequest(ConfigItem item)
    {
      // Items without a name pass null, so the file chooser gets no suggested file name.
      var name = item is INamedConfigItem ? (item as INamedConfigItem).Name : null;
      var fileName = mView.ShowXmlExportFileChooser(name);
      if (!string.IsNullOrEmpty(fileName))
      {
        ExportConfigItemToXml(item, fileName);
      }
    }

    public void ExportConfigItemToXml(ConfigItem item, string fileName)
    {
      try
      {
        // A null item exports the whole configuration.
        XmlConfigExporter.ExportConfigItem(item ?? Configuration, fileName);
      }
      catch (Exception ex)
      {
        mView.ShowError(string.Format(CultureInfo.InvariantCulture, LocalizedStrings.XmlExportError, Utils.ExceptionToString(ex, false, false)));
      }
    }

    public void HandleXmlItemImportRequest(ConfigItem item)
    {
      // Importing onto the root configuration goes through the full file import with its replace
      // or merge choice.
      if (item == Configuration)
      {
        RequestImportConfigFromFile();
        return;
      }

      var fileName = mView.ShowXmlImportFileChooser();
      if (string.IsNullOrEmpty(fileName))
      {
        return;
      }

      try
      {
        // The file is loaded into a separate configuration, and only items of the target's exact
        // runtime type are candidates: zero shows an error, one is used directly, and several let
        // the user pick in a dialog.
        var sourceCfg = new SensorConfig();
        XmlConfigImporter.ImportFromFile(sourceCfg, fileName);

        var items = GetMatchingConfigItems(item, sourceCfg);
        ConfigItem importItem = null;
        switch (items.Count)
        {
          case 0:
            mView.ShowError(LocalizedStrings.NoMatchingItemsInXmlImport);
            break;
          case 1:
            importItem = items[0];
            break;
          default:
            importItem = mView.ShowXmlImportDialog(items);
            break;
        }
        if (importItem != null)
        {
          // Properties are copied onto the existing item, so it keeps its identity and place in
          // the tree, then cleanup runs for that item and the view is refreshed.
          Utils.CopyProperties(item.GetType(), importItem, item);
          Configuration.DoPostImportCleanup(item);
          mView.RecreateNavigationTree(false);
          mView.SelectNavigationItem(item, true);
          mView.RefreshCurrentSettingsPage();
        }
      }
      catch (Exception ex)
      {
        mView.ShowError(string.Format(CultureInfo.InvariantCulture, LocalizedStrings.XmlImportError, Utils.ExceptionToString(ex, false, false)));
      }
    }

    private static List<ConfigItem> GetMatchingConfigItems(ConfigItem targetItem, SensorConfig sourceCfg)
    {
      var items = new List<ConfigItem>();
      try
      {
        var itemsFromType = sourceCfg.AllConfigItems;
        // Exact type equality, so subclasses of the target's type do not match; an exception while
        // reading the items yields an empty list, which the caller reports as no matching items.
        items.AddRange(itemsFromType.Where(item => item.GetType() == targetItem.GetType()));
      }
      catch (Exception)
      {
        //if we can not deserialize a XML configuration item then we don't want to import it but we will not fail with an exception
      }
      return items;
    }

    public void HandleItemWasChangedInNavigator()
    {
      mView.RefreshCurrentSettingsPage();
    }

    #endregion

    #region ISettingsPageService implementation

    public void AddChannel(SensorTypes type)
    {
      // The new channel is initialized before the tree is rebuilt and the channel selected.
      var item = Configuration.AddChannel(type);
      ChannelInitializer.InitializeChannel(item);

      mView.RecreateNavigationTree(false);
      mView.SelectNavigationItem(item, true);
    }

    public void AddChannelFromPresetRequested()
    {
      mView.ShowChannelPresetSelectionDialog(false);
    }

    public void DisableAllChannels()
    {
      // Each channel is disabled, then the view refreshes the same way as after a single disable
      // in the navigator.
      foreach (var item in Configuration.AllChannels)
      {
        item.Disable();
      }
      HandleItemWasDisabledInNavigator();
    }

    public void ImportConfigFromFile(string fileName)
    {
      var appendConfig = false;
      // The question is asked only when channels exist: Yes replaces, No merges, Cancel aborts.
      // With an empty configuration the import replaces without asking.
      if (Configuration.HasChannels())
      {
        var result = mView.ShowCustomMessageBox(LocalizedStrings.ReplaceOrMergeQuestion, MessageBoxIcon.Exclamation,
                                                new List<Tuple<string, DialogResult>>{
                                                  new Tuple<string, DialogResult>("Replace", DialogResult.Yes),
                                                  new Tuple<string, DialogResult>("Merge", DialogResult.No),
                                                  new Tuple<string, DialogResult>("Cancel", DialogResult.Cancel)});

        if (result == DialogResult.Cancel)
        {
          return;
        }
        else if (result == DialogResult.No)
        {
          appendConfig = true;
        }
      }

      try
      {
        if (string.IsNullOrEmpty(fileName))
        {
          return;
        }
        if (appendConfig)
        {
          // A merge loads into a separate configuration and appends it; a replace clears the
          // channels and imports directly into Configuration.
          var newCfg = new SensorConfig();
          XmlConfigImporter.ImportFromFile(newCfg, fileName);
          Configuration.AppendConfig(newCfg);
        }
        else
        {
          Configuration.ClearAllSensorChannels();
          XmlConfigImporter.ImportFromFile(Configuration, fileName);
        }

        mView.RecreateNavigationTree(true);
        mView.ExpandNavigationTree();
        // Shows the page for whatever item the rebuilt tree has selected.
        mView.ShowConfigurationPage(mView.GetSelectedConfigItem());
      }
      catch (Exception ex)
      {
        mView.ShowError(string.Format(CultureInfo.InvariantCulture, LocalizedStrings.XmlImportError, Utils.ExceptionToString(ex, false, false)));
      }
    }

    public void NavigateToOtherItem(ConfigItem item)
    {
      mView.SelectNavigationItem(item, true);
    }

    public void ShowHelpPage(HelpPages page)
    {
      mHelpPresenter.ShowHelpPage(page);
    }

    #endregion

    #region SensorConfigDialogController specific

    public void ShowHardwareConfigDialog(HardwareInterfaceTypes hwType)
    {
      // Once the hardware dialog call returns, the hardware section is reread from the backend so
      // the current page shows its changes.
      mSensorService.OpenHardwareConfigDialog(hwType);

      // retrieve current config
      mSensorService.GetCurrentHardwareConfig(Configuration.Hardware);
      mView.RefreshCurrentSettingsPage();
    }

    public void AddChannelFromPreset(Preset preset)
    {
      try
      {
        // A missing preset or resource file silently does nothing.
        if (preset == null || preset.PresetResourceFile == null)
        {
          return;
        }

        var newCfg = new SensorConfig();
        XmlConfigImporter.ImportFromResource(newCfg, preset.PresetResourceFile);

        var newChannels = newCfg.AllChannels;
        var firstNewChannel = newChannels.FirstOrDefault();
        if (firstNewChannel != null)
        {
          // Only the first channel of the preset gets the preset applied, and only the first
          // appended item gets a hardware channel assigned and is selected; a preset without
          // channels changes nothing.
          ChannelInitializer.ApplyPresetToChannel(firstNewChannel, preset);

          var firstAppendedItem = Configuration.AppendConfig(newCfg).FirstOrDefault();
          ChannelInitializer.TryToAssignHwChannelToChannel(Configuration.Hardware, firstAppendedItem as SensorChannelBase);

          mView.RecreateNavigationTree(false);
          mView.ExpandNavigationTree();
          mView.SelectNavigationItem(firstAppendedItem, true);
        }
      }
      catch (Exception ex)
      {
        mView.ShowError(string.Format(CultureInfo.InvariantCulture, LocalizedStrings.XmlImportError, Utils.ExceptionToString(ex, false, false)));
      }
    }

    public bool ApplyConfiguration()
    {
      // Validation can pass despite issues if the user accepts them in the issue dialog.
      bool isValid = ValidateConfigInternal();
      if (isValid)
      {
        // For example, opening and applying without edits gives equal hashes and no backend write;
        // after an edit the config is written and the new hash becomes the baseline.
        var newConfigHash = new SensorConfigHashCalculator().CalculateHash(Configuration);
        // Do not apply again to hardware if configuration did not change
        if (newConfigHash != mLastConfigHash)
        {
          // hand in final config to backend
          mSensorService.CopyManagedToNativeConfig(Configuration);
          mLastConfigHash = newConfigHash;
        }
      }

      return isValid;
    }

    public void ValidateConfiguration()
    {
      bool isValid = ValidateConfigInternal();
      if (isValid)
      {
        mView.ShowInfo(LocalizedStrings.NoValidationIssuesMsg);
      }
    }

    public void ClearConfig()
    {
      Configuration.ClearAllSensorChannels();
      mView.RecreateNavigationTree(false);
      mView.ShowWelcomePage();
    }

    public void HandleDialogClosing()
    {
      if (!mIsViewInitializing)
      {
        _lastSelectedItem = mView.GetNavigationItemName(mCurrentlySelectedItem);
      }
      // mCurrentlySelectedItem could have impl. IPasteTarget and IPastable --- we remember it in the SensorClipboard so lets clear it here
      SensorClipboard.Instance.Clear();
    }

    public void HandleSelectionChanged(List<ConfigItem> selectedConfigurationItems)
    {
      // A null list counts as nothing selected, and nothing selected leaves the current page
      // unchanged.
      var numSelected = selectedConfigurationItems != null ? selectedConfigurationItems.Count : 0;
      if (numSelected > 1)
      {
        // A multi-selection shows no settings page.
        mCurrentlySelectedItem = null;
        mView.ShowConfigurationPage(null);
      }
      else if (numSelected > 0)
      {
        ConfigItem content = selectedConfigurationItems.First();
        // Reselecting the already shown item does not rebuild its page.
        if (content != mCurrentlySelectedItem)
        {
          mCurrentlySelectedItem = content;
          mView.ShowConfigurationPage(content);
        }
      }
    }

    public void HandleViewInitialized()
    {
      mIsViewInitializing = true;

      mView.SetLicenseLevel(mSensorService.CurrentLicenseLevel);
      mView.RecreateNavigationTree(false);
      mView.ExpandNavigationTree();
      if (!string.IsNullOrEmpty(_lastSelectedItem))
      {
        mView.SelectNavigationItemByName(_lastSelectedItem);
      }

      if (!Configuration.HasChannels())
      {
        mView.ShowWelcomePage();
      }

      mIsViewInitializing = false;
    }

    public void RequestImportConfigFromFile()
    {
      var fileName = mView.ShowXmlImportFileChooser();
      if (string.IsNullOrEmpty(fileName))
      {
        return;
      }

      ImportConfigFromFile(fileName);
    }

    public void RequestNewConfiguration(bool fromTemplate, bool suppressMessages)
    {
      // Confirmation is skipped when there are no channels or messages are suppressed; declining
      // it leaves the configuration untouched.
      if (Configuration.HasChannels() && !suppressMessages && !mView.AskUserWithWarning(LocalizedStrings.ReallyCreateNewConfigQuestion))
      {
        return;
      }

      if (fromTemplate)
      {
        // The template path only opens the preset selection dialog; the configuration is not
        // cleared here.
        mView.ShowChannelPresetSelectionDialog(true);
      }
      else
      {
        ClearConfig();
      }
    }

    private bool ValidateConfigInternal()
    {
      bool isValid = true;
      // With no issues the configuration is valid without showing any dialog; otherwise the issue
      // dialog's result decides.
      var issues = ConfigValidator.Instance.Validate(Configuration);
      if (issues.Any())
      {
        isValid = mView.ShowValidationIssueDialog(issues);
      }

      return isValid;
    }

    public void RefreshNavigationTree()
    {
      mView.RecreateNavigationTree(true);
    }

    public void SetItemExpansionState(ConfigItem item, bool expanded)
    {
      mView.SetNavigationNodeExpansionState(item, expanded);
    }

    /// <summary>
    /// Created in the constructor and only edited in place afterwards; every operation here works
    /// on this instance.
    /// </summary>
    public SensorConfig Configuration { get; private set; }

    #endregion
  }
}
