using System;

namespace JaldaNex.Panels.Common
{
    /// <summary>
    /// Determines the main symbol property of the server connection.
    /// The main property is usually highlighted by the GUI.
    /// </summary>
    /// <seealso cref="JaldaNex.ControlApi.ISymbolConnection"/>
    [AttributeUsage( AttributeTargets.Property )]
    public class MainPropertyAttribute : Attribute
    {
    }
}
