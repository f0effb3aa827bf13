namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Define the entry points into the GUI part of the Filter block, which are provided via the actions
    /// to the Client.
    /// </summary>
    internal interface IFilterBlock
    {
        #region Public methods / properties

        /// <summary>getter A reference to this control's complete configuration. </summary>
        ComponentConfiguration Configuration
        {
            // A read-only accessor; callers get the live configuration object, not a copy.
            get;
        }

        #endregion
    }
}
