namespace JaldaNex.FlexRay.FilterBlock
{
    /// <summary>
    /// FrameFilterProperty is a base class for all properties of the FrameFilter object.
    /// </summary>
    internal abstract class FrameFilterProperty : FilterProperty
    {
        protected IConfiguredFrameFilter mOwner;

        /// <summary>
        /// The owner is the filter whose settings every derived property reads and writes.
        /// </summary>
        protected FrameFilterProperty(IConfiguredFrameFilter owner)
        {
            mOwner = owner;
        }

        /// <summary>
        /// By default its returns an empty string - should be overriden
        /// </summary>
        public override string Name
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// By default its returns an empty string - should be overriden
        /// </summary>
        public override string Value
        {
            get { return string.Empty; }
            // Writes are discarded unless a derived class overrides the setter.
            set { }
        }
    }
}
