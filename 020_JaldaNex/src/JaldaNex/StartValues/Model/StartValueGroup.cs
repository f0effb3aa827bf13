using System;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using JaldaNex.Serializer;
using JaldaNex.StartValues.Helpers;

namespace JaldaNex.StartValues.Model
{
    /// <summary>
    /// Start Value group the user can create or edit
    /// </summary>
    [Serializable]
    [Versionable(1, 0, 0)]
    public class StartValueGroup : ISerializable
    {
        /// <summary>
        /// The unique iD for the group. The group iD is used as group number
        /// where all start values of this group belong to. If the start
        /// value's group number is equal to this group identifier the start value is a member
        /// of this group.
        /// </summary>
        private int mID;
         
        /// <summary>
        /// The group's name
        /// </summary>
        private string mName;
        
        /// <summary>
        /// The group's comment
        /// </summary>
        private string mComment;

        /// <summary>
        /// The service state of the group
        /// </summary>
        private bool mActive;

        /// <summary>
        /// Store StartValueModel.
        /// </summary>
        [NonSerialized]
        private StartValuesModel mModel = null;


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">
        /// Model.
        /// </param>
        /// <param name="id">
        /// Start value group id.
        /// </param>
        /// <param name="name">
        /// Start value group name.
        /// </param>
        /// <param name="comment">
        /// Start value group comment.
        /// </param>
        /// <param name="active">
        /// Start value group active flag.
        /// </param>
        public StartValueGroup(StartValuesModel model, int id, string name, string comment, bool active)
        {
            mModel = model;
            mID = id;
            mName = name;
            mComment = comment;
            mActive = active;
        }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="info">
        /// A SerializationInfo object containing the file information required to serialize the
        /// ISerializable object.
        /// </param>
        /// <param name="context">
        /// A StreamingContext structure containing the source and destination of the serialized
        /// stream associated with the ISerializable object.
        /// </param>
        public StartValueGroup(SerializationInfo info, StreamingContext context)
        {
            SerializationVersion storedVersion = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            // Version 1.0.0 is the only format; any later field must be read behind its own
            // version check.
            if (storedVersion.IsGreaterOrEqualTo(1, 0, 0))
            {
                mID = info.GetInt32("StartValueGroup_ID");
                mName = ValueHelpers.DeserializeString(info.GetString("StartValueGroup_Name"));
                mComment = ValueHelpers.DeserializeString(info.GetString("StartValueGroup_Comment"));
                mActive = info.GetBoolean("StartValueGroup_Active");
            }
        }


        /// <summary>
        /// The unique group iD.
        /// </summary>
        public int ID
        {
            get
            {
                return mID;
            }
            // Changing the id does not mark the model modified and does not move member start
            // values, which still match on the old id.
            set
            {
                mID = value;
            }
        }

        /// <summary>
        /// The group's name.
        /// </summary>
        public string Name
        {
            get
            {
                return mName;
            }
            set
            {
                mName = value;
                mModel.SetModified();
            }
        }

        /// <summary>
        /// The group's comment
        /// </summary>
        public string Comment
        {
            get
            {
                return mComment;
            }
            set
            {
                mComment = value;
                // Same flags as StartValue.Comment: a comment edit is saved but needs no
                // validation.
                mModel.SetModified(false, true);
            }
        }

        /// <summary>
        /// The group's service state
        /// </summary>
        public bool Active
        {
            get
            {
                return mActive;
            }
            set
            {
                // Only a real change marks the model modified.
                if (mActive != value)
                {
                    mActive = value;
                    mModel.SetModified();
                }
            }
        }


        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The SerializationInfo to populate with data.
        /// </param>
        /// <param name="context">
        /// The destination (see StreamingContext) for this serialization.
        /// </param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("StartValueGroup_ID", mID);
            info.AddValue("StartValueGroup_Name", ValueHelpers.SerializeString(mName));
            info.AddValue("StartValueGroup_Comment", ValueHelpers.SerializeString(mComment));
            info.AddValue("StartValueGroup_Active", mActive);
        }
    }
}
