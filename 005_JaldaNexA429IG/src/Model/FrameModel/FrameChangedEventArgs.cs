/*
 * Carries three flags that tell FramePropertiesChanged subscribers whether a word's properties,
 * its payload or its database entry changed; more than one can be true at once.
 */
using System;

namespace JaldaNex.A429.IG.Model.FrameModel
{
    public class FrameChangedEventArgs : EventArgs
    {
        internal FrameChangedEventArgs(bool propertiesChanged, bool payloadChanged, bool databaseEntryChanged)
        {
            PropertiesChanged = propertiesChanged;
            PayloadChanged = payloadChanged;
            DatabaseEntryChanged = databaseEntryChanged;
        }

        internal bool PropertiesChanged { get; private set; }
        internal bool PayloadChanged { get; private set; }
        internal bool DatabaseEntryChanged {get;private set;}
    }
}
