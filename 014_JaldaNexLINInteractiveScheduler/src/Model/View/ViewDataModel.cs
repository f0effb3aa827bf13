/*
 * Keeps the layout state of the views, four splitters and three tree lists, as properties of a
 * SerializablePropertyList, so each value is read and written through the base class's
 * GetPropertyValue and SetPropertyValue. The public constructor fills every property with a new
 * default object. The deserialization constructor only hands off to the base and never runs those
 * defaults, so a restored instance holds whatever the base restores. Dispose releases each
 * settings object and clears its property before the base cleans up.
 */
using System;

using JaldaNex.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;
using System.Runtime.Serialization;


namespace JaldaNex.LIN.InteractiveScheduler.Model.View
{
    /// <summary>
    /// Defines the layout settings of the views (splitters and tree lists).
    /// </summary>
    [Serializable, Versionable(1, 0, 0)]
    class ViewDataModel : SerializablePropertyList
    {
        /// <summary>
        /// The setters are protected, so outside code can change a splitter's settings object but
        /// cannot replace it.
        /// </summary>
        public SplitterSettings MainViewLeftSplitterSettings { get { return GetPropertyValue<SplitterSettings>(); } protected set { SetPropertyValue<SplitterSettings>(value); } }

        public SplitterSettings MainViewRightSplitterSettings { get { return GetPropertyValue<SplitterSettings>(); } protected set { SetPropertyValue<SplitterSettings>(value); } }

        public SplitterSettings PropertyViewSplitterSettings { get { return GetPropertyValue<SplitterSettings>(); } protected set { SetPropertyValue<SplitterSettings>(value); } }

        public SplitterSettings FramesSplitterSettings { get { return GetPropertyValue<SplitterSettings>(); } protected set { SetPropertyValue<SplitterSettings>(value); } }

        public TreeListSettings NetworkTreeSettings { get { return GetPropertyValue<TreeListSettings>(); } protected set { SetPropertyValue<TreeListSettings>(value); } }

        public TreeListSettings ScheduleTableTreeSettings { get { return GetPropertyValue<TreeListSettings>(); } protected set { SetPropertyValue<TreeListSettings>(value); } }

        public TreeListSettings FramesTreeSettings { get { return GetPropertyValue<TreeListSettings>(); } protected set { SetPropertyValue<TreeListSettings>(value); } }

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewDataModel"/> class.
        /// </summary>
        public ViewDataModel()
        {
            // Each splitter starts expanded with Size 200. Each one gets its own instance, so
            // changing one splitter's settings leaves the other three alone.
            MainViewLeftSplitterSettings = new SplitterSettings
            {
                Expanded = true,
                Size = 200
            };
            MainViewRightSplitterSettings = new SplitterSettings
            {
                Expanded = true,
                Size = 200
            };
            PropertyViewSplitterSettings = new SplitterSettings
            {
                Expanded = true,
                Size = 200
            };
            FramesSplitterSettings = new SplitterSettings
            {
                Expanded = true,
                Size = 200
            };
            // The tree lists take whatever defaults TreeListSettings sets, with no values changed
            // here.
            NetworkTreeSettings = new TreeListSettings();
            ScheduleTableTreeSettings = new TreeListSettings();
            FramesTreeSettings = new TreeListSettings();
        }

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        protected ViewDataModel(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Releases unmanaged- and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
		{
			// The owned settings objects are released only on an explicit Dispose. When disposing
			// is false, they are left alone and only the base runs.
			if (disposing)
			{
				DisposePropertyAndSetToNull(this, t => t.MainViewLeftSplitterSettings, true);
				DisposePropertyAndSetToNull(this, t => t.MainViewRightSplitterSettings, true);
                DisposePropertyAndSetToNull(this, t => t.PropertyViewSplitterSettings, true);
                DisposePropertyAndSetToNull(this, t => t.FramesSplitterSettings, true);
                DisposePropertyAndSetToNull(this, t => t.NetworkTreeSettings, true);
                DisposePropertyAndSetToNull(this, t => t.ScheduleTableTreeSettings, true);
                DisposePropertyAndSetToNull(this, t => t.FramesTreeSettings, true);
			}
			// The base runs last, so the property list is still usable while each child is
			// disposed and set to null.
			base.Dispose(disposing);
		}
    }
}
