/*
 * Lets the user pick a SENT preset by application, use case and preset file. The constructor
 * imports every configuration file under the five resource folders A1 to A5. It keeps each file's
 * name as the display name and its comment as both application key and description, then sorts all
 * presets by name. Selecting an application lists each preset whose key is a prefix of the
 * application's item text. Selecting a list entry maps its position back to the preset by walking
 * mPresets with that same filter. OnLoad restores the previous use-case and application indices
 * from static fields.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;
using ZenraRo.SensorConfigurator.Source.Configuration;
using ZenraRo.SensorConfigurator.Source.Xml;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    // ReSharper disable LocalizableElement
    // ReSharper disable RedundantExtendsListEntry
    internal partial class PresetPageSent : PresetPageBase
    {
        // remember for last visit of this page
        private static int _lastSelectedApplication;
        /// <summary>
        /// Static, so the indices carry over to the next page instance; both start at 0.
        /// </summary>
        private static int _lastSelectedUseCase;

        // used for filtering

        private string mCurApplication;

        /// <summary>
        /// Sorted by display name after loading. The list and the selection handler both rely on
        /// walking it in that one order.
        /// </summary>
        private List<Preset> mPresets;


        #region Creation and Destruction

        public PresetPageSent()
        {
            InitializeComponent();
            // Every preset file is fully imported here, before any application is selected.
            ReadTemplatenamesFromResources();

            // init dropdown list
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_SentA1);
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_SentA2);
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_SentA3);
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_SentA4);
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_SentA5);

            // Order must match UseCases, since OnUseCaseChanged casts the selected index to that
            // enum.
            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_EcuTesting);
            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_SensorTesting);
            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_Trace);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Imports the whole configuration only to read its name and comment. The comment then
        /// serves as the preset's application key and as its description.
        /// </summary>
        private static PresetFileInfo GetPresetFileInfoFromResource(ResourceFile file)
        {
            PresetFileInfo info = new PresetFileInfo();

            SensorConfig sensorConfig = new SensorConfig();
            XmlConfigImporter.ImportFromResource(sensorConfig, file);

            info.Name = sensorConfig.Name;
            info.Comment = sensorConfig.Comment;
            info.Description = sensorConfig.Comment;
            return info;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // make the selected application and use-case active from last usage of the wizard
            mCbxUseCase.SelectedIndex = _lastSelectedUseCase;
            // Each assignment raises its handler. The use case reaches SelectedPreset first, then
            // the application fills the preset list and selects its first entry.
            mCbxApplication.SelectedIndex = _lastSelectedApplication;
        }

        private void OnSelectedApplicationChanged(object sender, EventArgs e)
        {
            if (mCbxApplication.SelectedItem == null) return;
            mCurApplication = mCbxApplication.SelectedItem.ToString();

            // Must come after mCurApplication is set, as the list filters by it.
            UpdatePresetList();

            // remember in case user starts wizard again
            _lastSelectedApplication = mCbxApplication.SelectedIndex;
        }

        private void OnSelectedPresetChanged(object sender, EventArgs e)
        {
            if (mCbxPreset.SelectedItem != null)
            {
                string selected = mCbxPreset.SelectedItem.ToString();
                int index = mCbxPreset.SelectedIndex;
                foreach (Preset preset in mPresets)
                {
                    // Two presets can share a display name. The selected position within the
                    // current application decides.
                    if (!mCurApplication.StartsWith(preset.Application))
                        continue;
                    // Same countdown as the list: only presets whose key prefixes the current
                    // application are counted, so selected position 1 is the second such preset in
                    // sorted order.
                    if (index-- == 0 && preset.DisplayName == selected)
                    {
                        SelectedPreset.PresetResourceFile = preset.File;                        
                        // The description is the configuration comment read at load time, not
                        // parsed from the file name.
                        mTxtDescription.Text = preset.Description;
                        mTxtDescription.SelectionStart = 0;
                        mTxtDescription.SelectionLength = 0;
                        break;
                    }
                }
            }
        }

        private void OnUseCaseChanged(object sender, EventArgs e)
        {
            UseCases selectedUseCase = (UseCases) mCbxUseCase.SelectedIndex;
            SelectedPreset.UseCase = selectedUseCase;

            // remember in case user starts wizard again
            _lastSelectedUseCase = mCbxUseCase.SelectedIndex;
        }

        private void ReadTemplatenamesFromResources()
        {
            mPresets = new List<Preset>();

            for (int i = 1; i <= 5; i++)
            {
                // The folder names A1 to A5 only choose which files are read. A preset's
                // application comes from its comment, so it is listed under any application text
                // that starts with that comment.
                string pathAppX = "A" + i;

                    List<ResourceFile> resourceFiles =
                        ResourceHelper.GetResourceFiles(
                            @"Resources.Presets.SENT." + pathAppX);

                foreach (ResourceFile resourceFile in resourceFiles)
                {
                    PresetFileInfo info = GetPresetFileInfoFromResource(resourceFile);
                    mPresets.Add(new Preset
                                {
                                    File = resourceFile,
                                    Application = info.Comment,
                                    DisplayName = info.Name,
                                    Description = info.Description
                                });
                }
            }

            // Ordinal comparison puts upper case before lower case, for example "Z" before "a".
            // List.Sort is not stable, so equal names may land in any order. Positions still line
            // up, because the list and the selection handler both walk this one sorted list.
            mPresets.Sort(delegate(Preset p1, Preset p2)
                          {
                              return string.Compare(p1.DisplayName, p2.DisplayName, StringComparison.Ordinal);
                          });
        }

        private void UpdatePresetList()
        {
            mCbxPreset.Items.Clear();

            foreach (Preset preset in mPresets)
            {
                // This is a prefix match, not equality: a comment "X" is listed under both "X1"
                // and "X2", and an empty comment under every application.
                if (mCurApplication.StartsWith(preset.Application))
                {
                    mCbxPreset.Items.Add(preset.DisplayName);
                }
            }


            // Selecting index 0 raises OnSelectedPresetChanged. With no matching presets, the
            // previous preset and description remain.
            if (mCbxPreset.Items.Count > 0) mCbxPreset.SelectedIndex = 0;
        }

        #endregion

        #region Private Types
        /// <summary>
        /// Holds only the values read from one imported configuration.
        /// </summary>
        private class PresetFileInfo
        {
            #region Properties

            public string Comment { get; set; }

            public string Description { get; set; }

            public string Name { get; set; }

            #endregion
        }

        private class Preset
        {
            #region Properties

            public string Application { get; set; }

            public string Description { get; set; }

            public string DisplayName { get; set; }

            public ResourceFile File { get; set; }

            #endregion
        }
        #endregion
    }
}
