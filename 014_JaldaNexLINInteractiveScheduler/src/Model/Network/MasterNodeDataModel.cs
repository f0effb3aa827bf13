/*
 * Serializable model for a master node that adds nothing to NodeDataModel beyond marking itself as
 * IMasterNode. Its protected constructor passes SerializationInfo and StreamingContext straight to
 * the base, so all restored state comes from there.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;
using JaldaNex.Serialization;
using DatabaseUtils = JaldaNex.DatabaseUtils;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network
{
    [Serializable]
    [Versionable(1, 0, 0)]
    internal class MasterNodeDataModel : NodeDataModel, IMasterNode
    {
        #region Construction & Destruction

        public MasterNodeDataModel()
        {
        }

        protected MasterNodeDataModel(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        #endregion
    }
}
