/*
 * Event data listing commands for the marker bar, each pairing a command ID with its display text.
 * The list starts empty, and the Commands getter returns the live list, so handlers add to it
 * directly.
 */
using System;
using System.Collections.Generic;
using JaldaNex.SharedUtilsNET;

namespace JaldaNex.Graphic
{
    public class MarkerBarCommand
    {
        private GraphicCommandID mCommandID;
        private string mText;

        /// <summary>
        /// Both values are fixed here; the text is stored as given, including null.
        /// </summary>
        public MarkerBarCommand(GraphicCommandID commandID, string text)
        {
            mCommandID = commandID;
            mText = text;
        }

        public GraphicCommandID CommandID
        {
            get
            {
                return mCommandID;
            }
        }

        public string Text
        {
            get
            {
                return mText;
            }
        }
    }

    public class MarkerBarCommandEventArgs : EventArgs
    {
        List<MarkerBarCommand> mCommands = new List<MarkerBarCommand>();

        public MarkerBarCommandEventArgs()
        {
        }

        public List<MarkerBarCommand> Commands
        {
            get
            {
                return mCommands;
            }
        }
    }
}
