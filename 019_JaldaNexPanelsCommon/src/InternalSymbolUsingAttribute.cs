using System;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Marks control to be attachable for CAPL internal symbols
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class InternalSymbolUsingAttribute : Attribute 
    {
        public InternalSymbolUsingAttribute()
        {
        }

        public bool InternalSymbolUsing
        {
            // Always true; whether the attribute is present is what matters.
            get { return true; }
        }
    }
}
