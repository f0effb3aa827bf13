/*
 * Keeps a list of nodes with a cached comma-separated string of their names, which is rebuilt only
 * when UpdateNodeString is called, so NodeString stays stale after the list changes.
 */
using System;
using System.Collections.Generic;

namespace ZenraRo.NodeSignalPanel
{
    class VRxNodeList : List<VRxNode>
    {
        string mNodeString;

        public VRxNodeList()
        {           
            mNodeString = String.Empty;
        }

        public string NodeString
        {
            get
            {
                return mNodeString;
            }           
        }

        public void UpdateNodeString()
        {
            mNodeString = String.Empty;

           foreach (VRxNode node in this)
           {
               mNodeString += node.Name;
               mNodeString += ", ";                               
           }

            // Drops the trailing ", ", e.g. "A, B, " becomes "A, B"; an empty list keeps the empty
            // string.
            if (mNodeString != String.Empty)
            {
                mNodeString = mNodeString.Substring(0, mNodeString.Length - 2);
            }
        }

    }
}
