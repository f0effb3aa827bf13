/*
 * Contract for a filter block that exposes its component configuration and a PostEditor event.
 */
namespace JaldaNex.CAN.FilterBlock
{
    using System;


    internal interface ICANFilterBlock
    {
        event EventHandler PostEditor;

        ComponentConfiguration Configuration
        {
            get;
        }
    }
}
