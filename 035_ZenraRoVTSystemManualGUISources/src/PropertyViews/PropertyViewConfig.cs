using System;
using System.Collections.ObjectModel;
using ZenraRo.VTSystem.ManualGUI.Sources.Controls.Sidebar;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;
using ZenraRo.VTSystem.ManualGUI.Sources.CodeGen;

namespace ZenraRo.VTSystem.ManualGUI.Sources.PropertyViews
{
    /// <summary>
    /// Storage for all properties used to create a property view. 
    /// </summary>
    internal class PropertyViewConfig
    {
        #region Constructors

        /// <summary>
        /// Default constructor.
        /// </summary>
        public PropertyViewConfig()
        {
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The channel index, or Int32.MaxValue for a module propertyView
        /// </summary>
        public Int32 ChannelIndex { get; set; }

        /// <summary>
        /// Name of the VTS channel.
        /// </summary>
        public String ChannelName { get; set; }

        /// <summary>
        /// (Channel) State management.
        /// </summary>
        public IChannelStateManager ChannelStateService { get; set; }

        /// <summary>
        /// List of meta-data about the FPGA values
        /// </summary>
        public ReadOnlyCollection<VTValueInfo> FPGAValues { get; set; }

        /// <summary>
        /// HardwareVariant of the record.
        /// </summary>
        public Int32 HardwareVariant { get; set; }
        /// <summary>
        /// True if the record module supports the feature of downloading a FPGA file.
        /// </summary>

        public Boolean HasFPGASupport { get; set; }

        /// <summary>
        /// Provides access to list elements and properties in the sidebar listview.
        /// </summary>
        public MGUIListViewController ListviewController { get; set; }

        /// <summary>
        /// Global parameters of the module
        /// </summary>
        public VTModuleInfo ModuleInfo { get; set; }

        /// <summary>
        /// The name of the module containing this channel.
        /// </summary>
        public String ParentModuleName { get; set; }

        /// <summary>
        /// System variable provider.
        /// </summary>
        public ISysvarProvider SysvarProvider { get; set; }

        /// <summary>
        /// List of meta-data about the not FPGA related values
        /// </summary>
        public ReadOnlyCollection<VTValueInfo> Values { get; set; }

        /// <summary>
        /// Intermediate class between the manual GUI and the module GUI instances.
        /// </summary>
        public IVTSFunctionInterface VtsInterface { get; set; }

       /// <summary>
       /// User code generation.
       /// </summary>
        public CodeGenManager CodeGenManager { get; set; }

        #endregion Public Properties
    }
}
