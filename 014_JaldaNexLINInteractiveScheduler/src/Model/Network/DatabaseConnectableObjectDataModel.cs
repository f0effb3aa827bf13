/*
 * Binds a model object to a COM database object. It keeps the bound object, a stored connected
 * flag, and a check that combines both. Derived types can override the refresh hook to rebind.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using JaldaNex.Serialization;
using Vector.COMdbLib;
using Utilities = JaldaNex.LIN.InteractiveScheduler.Utilities.Containers;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal abstract class DatabaseConnectableObjectDataModel : Utilities.Containers.SerializablePropertyList, Interfaces.IDatabaseConnectableObject
    {
        /// <summary>
        /// This plain auto-property sits outside the property list and is ignored as a data member;
        /// only derived classes can assign it.
        /// </summary>
        [Browsable(false)]
        [System.Runtime.Serialization.IgnoreDataMember]
        public ICOMdbLibObject DatabaseObject { get; protected set; }

        [Browsable(false)]
        public bool IsConnectedToDatabaseObject
        {
            get { return GetPropertyValue<bool>(); }
            protected set { SetPropertyValue(value); }
        }

        [Browsable(false)]
        [System.Runtime.Serialization.IgnoreDataMember]
        public virtual bool IsDatabaseConnectionValid
        {
            // A true flag is not enough: while the database object is null, this still reads
            // false.
            get { return IsConnectedToDatabaseObject && DatabaseObject != null; }
        }

        protected DatabaseConnectableObjectDataModel() {}

        protected DatabaseConnectableObjectDataModel(SerializationInfo info, StreamingContext context) : base(info, context) {}

        public virtual void RefreshDatabaseConnection() {}
    }
}
