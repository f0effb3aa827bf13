/*
 * Shared single instance that marks the host application's configuration as modified and reports
 * its path once CanoeInterface has been set.
 */
using System;
using JaldaNex;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    public class ConfigStateProvider : SingletonBase<ConfigStateProvider>
    {
        private IApplication mCANoeInterface;

        /// <summary>
        /// SingletonBase creates the instance by reflection and requires a non-public constructor.
        /// </summary>
        private ConfigStateProvider() { }

        public IApplication CanoeInterface
        {
            set { mCANoeInterface = value; }
        }

        public void MakeConfigDirty()
        {
            if (mCANoeInterface != null)
            {
                mCANoeInterface.Configuration.SetModified();
            }
        }

        public String ConfigPath
        {
            get { return mCANoeInterface.Configuration.ConfigurationPath; }
        }
    }
}
