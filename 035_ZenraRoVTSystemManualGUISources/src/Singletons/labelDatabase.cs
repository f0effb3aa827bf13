/*
 * Keeps label descriptions in a dictionary keyed "module::label" and mirrors edits into the label
 * lists of the modules in the current IVTSConfig. UpdateVtsConfig loads the dictionary and stores
 * the config; before that, setting a description changes only the dictionary and does not mark the
 * config dirty. ClearAllLabels marks the config dirty through ConfigStateProvider even when no
 * config is stored.
 */
using System.Collections.Generic;
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;
using ZenraRo.VTSystem.Common;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    public sealed class LabelDatabase : SingletonBase<LabelDatabase>
    {
        private readonly Dictionary<string, string> mLabels;
        private IVTSConfig mVtsConfig;

        private LabelDatabase()
        {
            mLabels = new Dictionary<string, string>();
        }

        public void ClearAllLabels()
        {
            if (mVtsConfig != null)
            {
                for (uint i = 0; i < mVtsConfig.ModuleConfig.ModuleList.Count; ++i)
                {
                    IModule module = mVtsConfig.ModuleConfig.ModuleList[i];
                    module.ClearLabels();
                }
            }
            mLabels.Clear();
            SingletonBase<ConfigStateProvider>.Instance.MakeConfigDirty();
        }

        /// <summary>
        /// Any name that was never loaded or set returns FixStrings.DefaultLabelText, so an unknown
        /// label never yields null.
        /// </summary>
        public string GetLabelDescription(string labelName)
        {
            if (!mLabels.ContainsKey(labelName))
            {
                return FixStrings.DefaultLabelText;
            }
            return mLabels[labelName];
        }

        public void SetLabelDescription(string labelName, string description)
        {
            if (mLabels.ContainsKey(labelName))
            {
                mLabels[labelName] = description;
            }
            else
            {
                mLabels.Add(labelName, description);
            }

            if (mVtsConfig != null)
            {
                SingletonBase<ConfigStateProvider>.Instance.MakeConfigDirty();
                // Splits the key at its first and last colon: "Mod1::Lbl" gives module "Mod1" and
                // label "Lbl". The key must contain a colon, since IndexOf returns -1 otherwise
                // and Substring(0, -1) throws; by that point the dictionary already holds the new
                // value.
                string labelLabelName = labelName.Substring(labelName.LastIndexOf(':') + 1);
                string moduleName = labelName.Substring(0, labelName.IndexOf(':'));
                for (uint i = 0; i < mVtsConfig.ModuleConfig.ModuleList.Count; ++i)
                {
                    IModule curModule = mVtsConfig.ModuleConfig.ModuleList[i];
                    if (curModule.CommonChannel.Name == moduleName)
                    {
                        List<ILabel> labels = curModule.Labels;
                        // Updates an existing label of that name or adds a new one; because of the
                        // break, only the first module with a matching name is changed.
                        ILabel curLabel = labels.FirstOrDefault(label => label.Name == labelLabelName);
                        if (curLabel != null)
                        {
                            curLabel.Description = description;
                        }
                        else
                        {
                            curModule.AddLabel(labelLabelName, description);
                        }
                        break;
                    }
                }
            }
        }

        public void UpdateVtsConfig(IVTSConfig vtsConfig)
        {
            // Clearing first keeps labels from a previous config from surviving. A null config
            // throws only after the clear.
            mLabels.Clear();
            mVtsConfig = vtsConfig;
            for (uint i = 0; i < vtsConfig.ModuleConfig.ModuleList.Count; ++i)
            {
                IModule curModule = vtsConfig.ModuleConfig.ModuleList[i];
                foreach (ILabel curLabel in curModule.Labels)
                {
                    // When a module has duplicate label names, or two modules share a name, the
                    // first description is kept and later ones are dropped.
                    if (!mLabels.ContainsKey(curModule.CommonChannel.Name + "::" + curLabel.Name))
                    {
                        mLabels.Add(curModule.CommonChannel.Name + "::" + curLabel.Name, curLabel.Description);
                    }
                }
            }
        }
    }
}
