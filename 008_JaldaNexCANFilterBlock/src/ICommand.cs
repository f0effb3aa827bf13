/*
 * Command contract whose Execute matches the EventHandler signature, so it can be attached
 * directly to UI events.
 */
using System;

namespace JaldaNex.CAN.FilterBlock
{
    internal interface ICommand
    {
        void Execute(object sender, EventArgs e);

        bool Enabled
        {
            get;
        }
    }
}
