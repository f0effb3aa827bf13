using System;
using System.Windows.Forms;
using System.IO;
using JaldaNex;
using ZenraRo.XCPConfigurator.Properties;
using ZenraRo.XCPConfigurator.Utilities;
using JaldaNex.DatabaseUtils;
using ZenraRo.XCPConfigurator.Public;
using JaldaNex.IP;
using JaldaNex.IP.NetworkStack;
using System.Collections.Generic;
using Db = JaldaNex.Database;
using ZenraRo.XCPConfigurator.Database;
using ZenraRo.XCPConfigurator.Model;
using ZenraRo.XCPConfigurator.Editors;
using ZenraRo.XCPConfigurator.Editors.EthernetRole;
using JaldaNex.CAN;
using JaldaNex.Database;
using ZenraRo.XCPConfigurator.Editors.Daq;

namespace ZenraRo.XCPConfigurator.Application
{
    /// <summary>
    /// Checks that a description file path exists and, in interactive mode, lets the user pick a
    /// replacement. Check returns false whenever the original path is missing, even if a
    /// replacement was chosen; callers read NewPath to see whether one was.
    /// </summary>
    internal class VA2LPathChecker
    {
        private string mPath;
        private string mNewPath;

        public VA2LPathChecker(string a2lPath)
        {
            this.mPath = a2lPath;
            // Empty means no replacement was chosen; it stays empty when the file exists, the user
            // declines, or the dialog returns no files.
            this.mNewPath = string.Empty;
        }

        public string NewPath
        {
            get { return this.mNewPath; }
        }

        public bool Check()
        {
            if (File.Exists(this.mPath))
            {
                return true;
            }
            else
            {
                // Instance returns null when the singleton exists but Initialize has not supplied
                // a provider, so this call assumes initialization has already happened.
                if (VCallbackProvider.Instance.IsCOMServer())
                {
                    // With no interactive user, the missing file is only reported to the write
                    // window and no dialog is shown.
                    string sMessage = string.Format(Resources.StrErrorA2LFileNotFoundCOM, this.mPath);
                    VCallbackProvider.Instance.Write(IWriteWindow.ESeverity.eCANW_WRS_Error, sMessage);
                    return false;
                }
                else
                {
                    string sMessage = string.Format(Resources.StrErrorA2LFileNotFound, this.mPath);
                    DialogResult res = MessageBox.Show(sMessage, Resources.StrDefaultCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (res == DialogResult.Yes)
                    {
                        // Only the first selected file is used; an empty selection leaves NewPath
                        // empty.
                        string[] files = XcpUtilities.GetA2LFilesFromUser(false);
                        if (files.Length > 0)
                        {
                            this.mNewPath = files[0];
                        }
                    }
                    return false;
                }
            }
        }

    }

    /// <summary>
    /// Provides software callbacks features.
    /// </summary>
    internal class VCallbackProvider : IDisposable
    {
        /// <summary>
        /// Process-wide singleton; Dispose clears it so the next access creates a fresh,
        /// uninitialized instance.
        /// </summary>
        private static VCallbackProvider mInstance = null;
        private IXcpCallbackProvider mProvider = null;
        private JaldaNex.IApplication mApplication = null;
        private bool mDirtyLock = false;
        private VCOMdbLibProvider mCOMdbLibProvider = null;

        private VCallbackProvider()
        {
            mDirtyLock = false;
            mCOMdbLibProvider = null;
        }

        /// <summary>
        /// The first access always returns a new instance, even though it is not yet initialized.
        /// Later accesses return null until Initialize has set a provider, so callers after the
        /// first must handle null.
        /// </summary>
        public static VCallbackProvider Instance
        {
            get
            {
                if (VCallbackProvider.mInstance == null)
                {
                    mInstance = new VCallbackProvider();
                    return mInstance;
                }
                else if (mInstance.IsInitialized())
                {
                    return mInstance;
                }
                else
                {
                    return null;
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// virtual Dispose method
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            // Only the provider reference is dropped here; mApplication is kept.
            if (null != mProvider)
            {
                mProvider = null;
            }

            if (null != mCOMdbLibProvider)
            {
                mCOMdbLibProvider.Dispose();
                mCOMdbLibProvider = null;
            }

            // Clearing the static field lets Instance create a new object afterwards.
            if (null != mInstance)
            {
                mInstance = null;
            }
        }

        /// <summary>
        /// Initialization is judged only by the provider reference, not by mApplication.
        /// </summary>
        private bool IsInitialized()
        {
            return mProvider != null;
        }

        #region Public XCP Configurator Methods linked with Callback Provider

        /// <summary>
        /// Without an application reference the mode is reported as interactive, so callers fall
        /// back to showing dialogs.
        /// </summary>
        public bool IsCOMServer()
        {
            if (null == mApplication)
            {
                return false;
            }
            return !mApplication.IsCANwinInteractiveMode;
        }

        public bool IsOnlineMode()
        {
            if (null == mApplication)
            {
                return false;
            }
            return mApplication.Options.IsOnline;
        }

        /// <summary>
        /// Application must be non-null here because its Database is read immediately to build the
        /// database provider.
        /// </summary>
        public void Initialize(IXcpCallbackProvider provider, JaldaNex.IApplication application)
        {
            mProvider = provider;
            mApplication = application;
            mCOMdbLibProvider =  new VCOMdbLibProvider(mApplication.Database);
        }

        public void Write(IWriteWindow.ESeverity severity, string text)
        {
            // Every message gets the "XCP: " prefix, so the text passed in should not include it.
            text = "XCP: " + text;
            // Always written with the eALWAYS verbose level, whatever the severity.
            mApplication.WriteWindow.Write(IWriteWindow.EDisplayVerboseLevel.eALWAYS, IWriteWindow.ESink.eSW, severity, text);
        }

        /// <summary>
        /// Generates a Write entry from CANoe/CANalyzer based on a WriteWindow parameter resource file.
        /// </summary>
        /// <param name="moduleId">ID of the module.</param>
        /// <param name="messageId">Message ID.</param>
        /// <param name="oParametersForMessage">Parameters for the target message</param>
        public void Write(uint moduleId, uint messageId, params string[] oParametersForMessage)
        {
            mApplication.WriteWindow.Write(moduleId, messageId, oParametersForMessage);
        }

        #region Online Help

        public void  ShowDeviceHelp()
        {
            mApplication.ShowHelp(23714u);
        }

        public void ShowXcpHelp()
        {
            mApplication.ShowHelp(23713u);
        }

        public void ShowDAQHelp()
        {
            mApplication.ShowHelp(23715u);
        }

        #endregion

        #region Project

        /// <summary>
        /// While true, SetDirty does nothing, so bulk changes can be made without marking the
        /// project as modified.
        /// </summary>
        public bool DirtyLock
        {
            get
            {
                return mDirtyLock;
            }
            set
            {
                mDirtyLock = value;
            }
        }

        /// <summary>
        /// Sets the project in dirty mode.
        /// This means that the changes need to be saved.
        /// </summary>
        public void SetDirty()
        {
            if (!this.mDirtyLock)
            {
                mApplication.Configuration.SetModified();
            }
        }

        #endregion

        #region File System related methods

        /// <summary>
        /// Returns the base directory
        /// </summary>
        /// <returns>Base directory</returns>
        public string GetBaseDir()
        {
            return mProvider.GetBaseDir();
        }

        /// <summary>
        /// Sets the base directory
        /// </summary>
        /// <param name="path">Absolute path</param>
        public void SetBaseDir(string path)
        {
            mProvider.SetBaseDir(path);
        }

        /// <summary>
        /// Converts an absolute path (full qualified path) into its base directory dependent path.
        /// Absolute: C:\Program files\Test.a2l
        /// Based   : Test.a2l
        /// </summary>
        /// <param name="absoluteFileName">source</param>
        /// <returns>Based Filename</returns>
        public string GetBasedFileName(string absoluteFileName)
        {
            return mProvider.GetBasedFileName(absoluteFileName);
        }

        /// <summary>
        /// Gets the absolute file name of a base directory dependent path.  
        /// </summary>
        /// <param name="basedFileName">path to convert</param>
        /// <returns>Absolute file name</returns>
        public string GetAbsoluteFileName(string basedFileName)
        {
            return mProvider.GetAbsoluteFileName(basedFileName);
        }

        /// <summary>
        /// Converts a path to an absolute path, based on a second absolute path
        /// </summary>
        /// <param name="path">absolute or relative path</param>
        /// <param name="basePath">absolute path for baseline</param>
        /// <returns></returns>
        public string GetAbsoluteFileName(string path, string basePath)
        {
            return mProvider.GetAbsoluteFileName(path, basePath);
        }

        /// <summary>
        /// Gets the filename with extension (ignoring the path).
        /// </summary>
        /// <param name="pathname">Filename with path or just filename.</param>
        /// <returns>Just the filename with extension.</returns>
        public string GetFileNameWithExtension(string pathname)
        {
            return mProvider.GetFileNameWithExtension(pathname);
        }

        #endregion

        /// <summary>
        /// Attach the software to the realtime communication
        /// </summary>
        public void RegisterRtNotifications()
        {
            mProvider.RegisterRtNotifications();
        }

        /// <summary>
        /// Detach the software from the realtime
        /// </summary>
        public void UnregisterRtNotifications()
        {
            mProvider.UnregisterRtNotifications();
        }

        #region A2L

        public void OpenA2LViewer(string databaseName)
        {
            mProvider.OpenA2LViewer(databaseName);
        }

        #endregion

        #region XCP/AMD

        /// <summary>
        /// Returns the combination of feature modes. i.e. use XcpFeatureMode.kOnlyExecution and XcpFeatureMode.kXcp
        /// </summary>
        /// <returns></returns>
        public int GetFeatureMode()
        {
            // The result is a combination of XcpFeatureMode flags, e.g. kOnlyExecution | kXcp = 1
            // | 4 = 5.
            return mProvider.GetFeatureMode();
        }

        /// <summary>
        /// Values above zero are single bits so they can be combined; kNotActivated (0) cannot be
        /// tested with a bitwise AND.
        /// </summary>
        public enum XcpFeatureMode
        {
            /// <summary>
            /// No feature activation, used in POC demo mode.
            /// </summary>
            kNotActivated = 0,

            /// <summary>
            /// Only execution feature, no configuration available.
            /// </summary>
            kOnlyExecution = 1,

            /// <summary>
            /// All features activated
            /// </summary>
            kFull = 2,

            /// <summary>
            /// Use XCP features.
            /// </summary>
            kXcp = 4,

            /// <summary>
            /// Use AMD features.
            /// </summary>
            kAmd = 8
        }

        #endregion

        #region IP

        public void AcquireRTPort(string serviceName, int port, IPType ipType)
        {
            mProvider.AcquireRTPort(serviceName, port, ipType);
        }

        public void AcquireRTPorts(string serviceName, List<int> ports, IPType ipType)
        {
            mProvider.AcquireRTPorts(serviceName, ports, ipType);
        }

        public void ReleaseRTPort(string serviceName, int port, IPType ipType)
        {
            mProvider.ReleaseRTPort(serviceName, port, ipType);
        }

        public void ReleaseRTPorts(string serviceName, List<int> ports, IPType ipType)
        {
            mProvider.ReleaseRTPorts(serviceName, ports, ipType);
        }
        #endregion

        #region FlexRay

        public Vector.COMdbLib.IFlexRayCluster GetPrimaryFlexRayNetwork(int appChannel)
        {
            // The returned cluster is null when the database has no network by that name or when
            // that network is not a FlexRay cluster.
            string sDatabase = mProvider.GetPrimaryFlexRayDatabaseName(appChannel);
            return mCOMdbLibProvider.GetFlexRayNetworkByName(sDatabase);
        }

        /// <summary>
        /// Retrieves the FlexRay protocol specific information of a FlexRay channel.
        /// </summary>
        /// <param name="appChannel">Application Channel (must be a FlexRay-channel).</param>
        /// <param name="payloadLengthStatic"></param>
        /// <param name="numberOfStaticSlots"></param>
        /// <param name="gdCycle"></param>
        public void GetFlexRayParameters(
            int appChannel, 
            out int payloadLengthStatic,
		    out int numberOfStaticSlots, 
            out int gdCycle
            )
        {
            mProvider.GetFlexRayParameters(appChannel, out payloadLengthStatic, out numberOfStaticSlots, out gdCycle);
        }

        #endregion

        /// <summary>
        /// Resolves environment variables to their real values.
        /// </summary>
        /// <param name="absoluteFileName">File name, can contain environment variables</param>
        /// <returns>String with resolved environment variables</returns>
        public string GetEffectiveFileName(string absoluteFileName)
        {
            return mProvider.GetEffectiveFileName(absoluteFileName);
        }

        /// <summary>
        /// Retrieves the version of the CANoe/CANalyzer.
        /// </summary>
        /// <returns>Version information</returns>
        public string GetCANoeVersion()
        {
            return mProvider.GetCANoeVersion();
        }

        /// <summary>
        /// Impementation of Windows API function GetPrivateProfileInt
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public int GetCANIniIntValue(string section, string key, string defaultValue)
        {
            // Parse failures yield 0 rather than the default, e.g. a stored value "abc" returns 0.
            int iValue = 0;

            // If COM is not used use default value:
            if (null == mApplication)
            {
                int.TryParse(defaultValue, out iValue);
                return iValue;
            }
            
            string sValue = mApplication.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.eSfCANiniMain, section, key, defaultValue);

            int.TryParse(sValue, out iValue);
            return iValue;
        }

        /// <summary>
        /// Impementation of Windows API function GetPrivateProfileString
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public string GetCANIniStringValue(string section, string key, string defaultValue)
        {
            // If COM is not used return an empty string:
            if (null == mApplication)
            {
                return string.Empty;
            }

            return mApplication.Options.GetSettingFileEntry(IGlobalOptions.SettingFile.eSfCANiniMain, section, key, defaultValue);
        }

        /// <summary>
        /// Gets the database manager.
        /// </summary>
        /// <returns>Reference to the database manager.</returns>
        public DBLibManager DBLibManager
        {
            get { return this.mCOMdbLibProvider.DBLibManager; }
        }

        public IUsedFiles UsedFiles
        {
            get { return mApplication.UsedFiles; }
        }

        public NetworkStackConfiguration[] GetNetworkStackConfigurations()
        {
            return mProvider.GetNetworkStackConfigurations();
        }

        public bool HasEthernetChannels()
        {
            // True when the channel count for Ethernet is non-zero.
            return mApplication.Configuration.GetChannels(JaldaNex.BusType.eBusCAN_ETH) != 0;
        }

        #endregion // XCP Configurator related methods
    }
}
