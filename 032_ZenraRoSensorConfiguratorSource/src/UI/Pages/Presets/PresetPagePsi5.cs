/*
 * Lets the user pick a PSI5 preset in three steps: an application, a use case and a preset file
 * from the embedded resources. At construction, every preset file in the three application folders
 * is read into mPresets, with a display name parsed from its file name. OnLoad restores the last
 * application and use-case indices. Selecting an application rebuilds the preset list, which then
 * selects its first entry and stores that preset's file and description. The preset list and the
 * selection handler walk mPresets in the same order with the same application filter, and that
 * shared order is how a list position is mapped back to a preset.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ZenraRo.SensorConfigurator.Resources.Strings;
using ZenraRo.SensorConfigurator.Source.Common;

namespace ZenraRo.SensorConfigurator.Source.UI.Pages.Presets
{
    // ReSharper disable LocalizableElement
    // ReSharper disable RedundantExtendsListEntry
    internal partial class PresetPagePsi5 : PresetPageBase
    {
        // remember for last visit of this page
        private static int _lastSelectedApplication;
        /// <summary>
        /// Being static, both indices outlive the page instance, so a newly built page starts from
        /// the previous choices. Both start at 0, so a first visit selects the first item of each
        /// list.
        /// </summary>
        private static int _lastSelectedUseCase;

        // used for filtering

        private string mCurApplication;

        /// <summary>
        /// Holds the presets of all three applications in the order the resource folders are read.
        /// It is filled once in the constructor and only filtered afterwards. mCurApplication holds
        /// the selected application's item text, compared by plain string equality with
        /// Preset.Application.
        /// </summary>
        private List<Preset> mPresets;

        #region Private Types

        // file names are structured like "AEI1H816M"
        private class Preset
        {
            #region Properties

            /// <summary>
            /// Set to the same FixedStrings value that is added as the application item, so
            /// equality with the selected item's text finds the preset.
            /// </summary>
            public string Application { get; set; }

            public string DisplayName { get; set; }

            public ResourceFile File { get; set; }

            public bool IsAsync { get; set; }

            #endregion
        }

        #endregion


        #region Creation and Destruction

        public PresetPagePsi5()
        {
            // Must run first, since it creates the combo boxes filled below.
            InitializeComponent();
            ReadTemplatenamesFromResources();

            // init dropdown list
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_Airbag);
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_Chassis);
            mCbxApplication.Items.Add(FixedStrings.SensorApplication_Powertrain);

            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_EcuTesting);
            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_SensorTesting);
            mCbxUseCase.Items.Add(LocalizedStrings.UseCase_Trace);
        }

        #endregion

        #region Private Methods
        private static string BitRateToString(string bitRate)
        {
            // "H" becomes "189", "L" becomes "125", and any other token is passed through
            // unchanged.
            if (bitRate == "H") return "189";
            return bitRate == "L" ? "125" : bitRate;
        }

        private static string ComModeToString(char modeChar)
        {
            // Any letter other than A, D, P, U or V gives an empty string, which leaves that slot
            // of the description empty.
            switch (modeChar)
            {
                case 'A':
                    return LocalizedStrings.CommunicationMode_A;
                case 'D':
                    return LocalizedStrings.CommunicationMode_D;
                case 'P':
                    return LocalizedStrings.CommunicationMode_P;
                case 'U':
                    return LocalizedStrings.CommunicationMode_U;
                case 'V':
                    return LocalizedStrings.CommunicationMode_V;
            }

            return string.Empty;
        }

        private static string ErrorDetectionToString(string errorCode)
        {
            // Only "P" and "CRC" are translated; any other letter group goes into the description
            // as it is.
            if (errorCode == "P") return LocalizedStrings.Parity;
            return errorCode == "CRC" ? LocalizedStrings.Crc : errorCode;
        }

        private static string FileNameToDescription(string fileName)
        {
            string withoutExtension = fileName;
            string[] tokens = RegexSplitFilename(withoutExtension);
            string result = "";
            // A name the pattern does not match gives null tokens, and the description stays
            // empty. For "SA10P816H" the tokens are "A", "10", "P", "81", "6", "H", giving the
            // mode text for A, "10", the parity text, "81", "6" and "189" in the template's six
            // slots.
            if (tokens != null && tokens.Length >= 7)
            {
                string com = ComModeToString(tokens[1][0]);
                string error = ErrorDetectionToString(tokens[3]);
                string bitrate = BitRateToString(tokens[6]);

                result = string.Format(CultureInfo.InvariantCulture,
                    LocalizedStrings.Psi5ModeDescriptionTemplate, com, tokens[2], error, tokens[4], tokens[5], bitrate);                    
            }
            return result;
        }

        private static string FileNameToDisplayName(string fileName)
        {
            string[] tokens = RegexSplitFilename(fileName);
            // Unlike the description, the display name uses the raw tokens. A name the pattern
            // does not match is shown as the file name itself.
            if (tokens != null && tokens.Length >= 7)
            {
                return String.Format(CultureInfo.InvariantCulture, FixedStrings.OperationMode,
                                     tokens[1], tokens[2], tokens[3], tokens[4], tokens[5], tokens[6]);
            }
            return fileName;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // make the selected application and use-case active from last usage of the wizard
            mCbxUseCase.SelectedIndex = _lastSelectedUseCase;
            // Each assignment raises the combo's SelectedIndexChanged. The use case reaches
            // SelectedPreset first, then the application change fills the preset list and selects
            // its first entry.
            mCbxApplication.SelectedIndex = _lastSelectedApplication;
        }

        private void OnSelectedApplicationChanged(object sender, EventArgs e)
        {
            // There is no selected item while the index is -1, so the handler returns early.
            if (mCbxApplication.SelectedItem == null) return;
            mCurApplication = mCbxApplication.SelectedItem.ToString();

            // Must follow the assignment above, since UpdatePresetList filters by mCurApplication.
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
                    // Display names come only from the upper-cased tokens, so two files can map to
                    // the same name. The selected position within the current application decides.
                    if (mCurApplication != preset.Application)
                        continue;
                    // index counts down once per preset of the current application. The
                    // post-decrement compares before subtracting, so selected position 2 matches
                    // the third such preset. UpdatePresetList adds items with the same filter and
                    // order, so this is the preset shown at that position; the name check only
                    // confirms it.
                    if (index-- == 0 && preset.DisplayName == selected)
                    {
                        SelectedPreset.PresetResourceFile = preset.File;
                        // The description is parsed again from the chosen file's name rather than
                        // stored in the preset.
                        mTxtDescription.Text = FileNameToDescription(SelectedPreset.PresetResourceFile.FileName);
                        // Collapses the selection to the start, so the new text is not shown
                        // selected and appears from its beginning.
                        mTxtDescription.SelectionStart = 0;
                        mTxtDescription.SelectionLength = 0;
                        break;
                    }
                }
            }
        }

        private void OnUseCaseChanged(object sender, EventArgs e)
        {
            // The index is cast directly, so the use-case items added in the constructor must stay
            // in the enum's order.
            UseCases selectedUseCase = (UseCases) mCbxUseCase.SelectedIndex;
            SelectedPreset.UseCase = selectedUseCase;

            // remember in case user starts wizard again
            _lastSelectedUseCase = mCbxUseCase.SelectedIndex;
        }

        private void ReadTemplatenamesFromResources()
        {
            // Each of the three resource folders is tagged with the application string that is
            // also its combo item. Presets keep the order the helper returns; nothing is sorted.
            mPresets = new List<Preset>();

            // get list of file names, may look like ["AEI1H816M", "SCI1D808I01"]

            // Airbag
            List<ResourceFile> resourceFiles =
                ResourceHelper.GetResourceFiles(@"Resources.Presets.PSI5.Airbag");
            foreach (ResourceFile resourceFile in resourceFiles)
            {
                mPresets.Add(new Preset
                {
                    File = resourceFile,
                    Application = FixedStrings.SensorApplication_Airbag,
                    DisplayName = FileNameToDisplayName(resourceFile.FileName),
                    // filenames should start with "A" (asynchronous) or "S" (synchronous)
                    IsAsync = resourceFile.FileName.StartsWith("A", StringComparison.Ordinal)
                });
            }

            // Chassis
            resourceFiles = ResourceHelper.GetResourceFiles(@"Resources.Presets.PSI5.Chassis");
            foreach (ResourceFile resourceFile in resourceFiles)
            {
                mPresets.Add(new Preset
                {
                    File = resourceFile,
                    Application = FixedStrings.SensorApplication_Chassis,
                    DisplayName = FileNameToDisplayName(resourceFile.FileName),
                    // filenames should start with "A" (asynchronous) or "S" (synchronous)
                    IsAsync = resourceFile.FileName.StartsWith("A", StringComparison.Ordinal)
                });
            }

            // Powertrain
            resourceFiles = ResourceHelper.GetResourceFiles(@"Resources.Presets.PSI5.Powertrain");
            foreach (ResourceFile resourceFile in resourceFiles)
            {
                mPresets.Add(new Preset
                {
                    File = resourceFile,
                    Application = FixedStrings.SensorApplication_Powertrain,
                    DisplayName = FileNameToDisplayName(resourceFile.FileName),
                    // filenames should start with "A" (asynchronous) or "S" (synchronous)
                    IsAsync = resourceFile.FileName.StartsWith("A")
                });
            }
        }

        // Split the template file name into all components
        private static string[] RegexSplitFilename(string fileName)
        {
            // The name is upper-cased first, so lower-case names parse too. The pattern is
            // unanchored, so a leading letter outside the first class is skipped, and only the
            // first match is used. For "SA10P816H" the greedy fourth group backtracks one digit so
            // the fifth group gets "6", giving "81" and "6".
            MatchCollection mc = Regex.Matches(fileName.ToUpper(), @"([A,P,U,D,V])(\d+)([A-Z]+)(\d+)(\d)([A-Z])");
            if (mc.Count > 0)
            {
                GroupCollection gc = mc[0].Groups;
                // Group 0 is the whole match and six capture groups follow, so a match yields
                // seven tokens; callers read tokens 1 to 6.
                if (gc.Count >= 7)
                {
                    List<string> resultArray = new List<string>();
                    for (int i = 0; i < gc.Count; i++)
                    {
                        resultArray.Add(gc[i].Value);
                    }
                    return resultArray.ToArray();
                }
            }
            return null;
        }

        private void UpdatePresetList()
        {
            // Clearing leaves no selected item, which OnSelectedPresetChanged ignores.
            mCbxPreset.Items.Clear();

            foreach (Preset preset in mPresets)
            {
                if (mCurApplication != preset.Application)
                    continue;

                mCbxPreset.Items.Add(preset.DisplayName);
            }

            // Selecting index 0 raises OnSelectedPresetChanged, which stores that preset. An
            // application without presets leaves the previous preset and description in place.
            if (mCbxPreset.Items.Count > 0) mCbxPreset.SelectedIndex = 0;
        }

        #endregion
    }
}
