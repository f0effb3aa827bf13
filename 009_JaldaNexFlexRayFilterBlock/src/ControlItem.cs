/*
 * Gives a filter control view a display label and summary text, and stores a PDU control's group
 * index so it can be saved and restored. ControlItem asks its view for both strings each time they
 * are read. PDUControlConfiguration writes its group index through GetObjectData, and its
 * deserialization constructor reads a SerializationVersion entry before the index.
 */
using System;
using System.Windows.Forms;
using System.Runtime.Serialization;

using JaldaNex.Serialization;

namespace JaldaNex.FlexRay.FilterBlock
{
    class ControlItem
    {
        private IFilterControlView mView;

        #region Properties

        public IFilterControlView ControlView
        {
            get { return mView; }
        }

        public string Name
        {
            // The view's display text plus a trailing ": " becomes a label placed before Text,
            // e.g. "Channel" gives "Channel: ".
            get { return mView.DisplayText + ": "; }
        }

        public string Text
        {
            // The view is queried on every read, so the text follows the view's current state.
            get { return mView.GetOverviewText(); }
        }

        #endregion

        public ControlItem(IFilterControlView view)
        {
            mView = view;
        }
    }

    [Serializable]
    [Versionable(1, 0, 0)]
    class PDUControlConfiguration : IControlConfiguration, ISerializable
    {
        private Int32 mGroupIndex;
        public Int32 GroupIndex
        {
            get { return mGroupIndex; }
            set { mGroupIndex = value; }
        }

        public PDUControlConfiguration()
            : base()
        {
            mGroupIndex = 0;
        }

        protected PDUControlConfiguration(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion serializationInfo = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // GroupIndex is read only when Patch is zero or more; otherwise mGroupIndex keeps the
            // Int32 default of 0.
            if (serializationInfo.Patch >= 0)
                mGroupIndex = (Int32)info.GetValue("GroupIndex", typeof(Int32));
        }

        #region IControlConfiguration Members

        public ControlType Type
        {
            get { return ControlType.PDUControl; }
        }

        #endregion

        #region ISerializable Members

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The key must match the one the deserialization constructor reads.
            info.AddValue("GroupIndex", mGroupIndex);
        }

        #endregion
    }

}
