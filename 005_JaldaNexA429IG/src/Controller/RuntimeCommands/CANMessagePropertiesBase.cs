/*
 * Shared base for CAN message property sets. It keeps the application channel and CAN id that
 * derived sets report, and fixes PropertyFormatVersion at zero. Building the property list is left
 * to each subclass's GetProperties.
 */
using System;
using System.Collections.Generic;
using JaldaNex.Miscellaneous.InteractiveGenerator;

namespace JaldaNex.A429.IG.Controller.RuntimeCommands
{
    abstract internal class CANMessagePropertiesBase : IMessageProperties
    {

        protected CANMessagePropertiesBase(ApplicationChannel channel, uint canId)
        {
            this.ApplicationChannel = channel;
            this.CANId = canId;
        }

        internal UInt32 CANId
        { get; set; }

        internal ApplicationChannel ApplicationChannel
        { get; set; }

        #region IMessageProperties Members

        public UInt32 PropertyFormatVersion
        {
            get
            {
                return 0;
            }
        }

        abstract public IList<IPropertyValue> GetProperties();
        
        #endregion
    }
}
