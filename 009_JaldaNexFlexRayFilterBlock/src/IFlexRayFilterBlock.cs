namespace JaldaNex.FlexRay.FilterBlock
{
    using System;
    using System.Collections.Generic;

    using JaldaNex;

    /// <summary>
    /// A interface which represents the plugin of the VIBDirect.
    /// </summary>
    internal interface IFlexRayFilterBlock
    {
        #region Event(s)

        /// <summary>
        /// A event which is raised when to post editors. Is used close and save editors.
        /// </summary>
        event EventHandler PostEditor;

        #endregion

        #region Property(ies)

        /// <summary>
        /// Gets the application instance.
        /// </summary>
        IApplication Application { get; }

        /// <summary>
        /// Gets the hook interface for updating the filter status and ident ranges.
        /// </summary>
        IFilteringRuntimeHook Hook { get; }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        ComponentConfiguration Configuration { get; }

        #endregion

        #region Method(s) 

        /// <summary>
        /// Shows the help page.
        /// </summary>
        void ShowHelpPage();

        /// <summary>
        /// Gets the amount of configured channels.
        /// </summary>
        /// <returns>An integer value which represents the amount.</returns>
        int GetConfiguredChannels();

        #endregion

        #region Serializing Properties

        /// <summary>
        /// Gets a list of configured filters.
        /// </summary>
        List<IConfiguredFilter> SerializedFilters { get; }

        /// <summary>
        /// Gets a configured <see cref="IFlexRayFramesDefinitionCondition"/> filter to capture all frames with an error. Used for VIBDirect.
        /// </summary>
        IConfiguredFilter FrameErrorFilter { get; }

        /// <summary>
        /// Gets a configured <see cref="IFlexRayChannelCondition"/> filter to pass all errors on the given channel. Used for VIBDirect.
        /// </summary>
        IConfiguredFilter ErrorFilter { get; }

        /// <summary>
        /// Gets a configured <see cref="IFlexRayChannelCondition"/> filter to pass all start cycles on the given channel. Used for VIBDirect.
        /// </summary>
        IConfiguredFilter StartCycleFilter { get; }

        /// <summary>
        /// Gets a configured <see cref="IFlexRayChannelCondition"/> filter to pass all status changes on the given channel. Used for VIBDirect.
        /// </summary>
        IConfiguredFilter StatusFilter { get; }

        #endregion
    }
}
