using System;

/// <summary>
/// Event Arguments for all event handlers registered with the OpenDatabase context menu click event.
/// </summary>
public class SendItemSelectionByDatabaseArgs : EventArgs
{
    /// <summary>
    /// If true, send list item's data are taken from Database in hex. mode, if false in Decimal.
    /// </summary>
    internal bool UseHexadecimalFormat { get; set; }

    /// <summary>
    /// True selects hexadecimal, false selects decimal.
    /// </summary>
    public SendItemSelectionByDatabaseArgs(bool isHex)
    {
        this.UseHexadecimalFormat = isHex;
    }
}
