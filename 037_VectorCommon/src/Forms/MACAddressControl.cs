/*
 * Provides a MAC address entry control with six two-digit hex fields separated by colons, building
 * on AddressControl. The constructor configures the fields. Addresses are loaded through
 * MACAddress, SetAddressBytes or a Ctrl+V paste, each of which clears the fields first, and read
 * back as a PhysicalAddress, as a padded string, or through Ctrl+C. A small class holding a named
 * list of description and field-code pairs follows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Allows the user to enter a MAC (or Physical) address
    /// </summary>
    public class MACAddressControl : AddressControl
    {
        private const int cFieldCount = 6;

        private DotControl[] mDotControls = new DotControl[cFieldCount - 1];
        private FieldControl[] mFieldControls = new FieldControl[cFieldCount];

        /// <summary>
        /// C# runs field initializers before the base constructor, so both arrays exist while
        /// base(cFieldCount) runs and when this body reads them.
        /// </summary>
        public MACAddressControl() : base(cFieldCount)
        {
            for (int i = 0; i < FieldControls.Length; i++)
            {
                FieldControls[i].IsHex = true;
                FieldControls[i].MaxLength = 2;
                // Only the first five fields have a separator after them, matching the five dot
                // controls.
                if (i < FieldCount - 1)
                {
                    DotControls[i].Text = ":";
                }
            }
        }

        /// <summary>
        /// Gets or sets the address as an instance of the PhysicalAddress object
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PhysicalAddress MACAddress
        {
            get
            {
                // The getter wraps whatever bytes AddressAsByteArray yields.
                return new PhysicalAddress(AddressAsByteArray);
            }
            set
            {
                Clear();
                // A null value leaves the control cleared.
                if (value == null) return;
                SetAddressBytes(value.GetAddressBytes());
            }
        }

        /// <since>1.1.0.0</since>
        [Browsable(false)]
        public override FieldControl[] FieldControls
        {
            get { return mFieldControls; }
        }

        /// <since>1.1.0.0</since>
        [Browsable(false)]
        public string FormatedString
        {
            get
            {
                StringBuilder buff = new StringBuilder();
                for(int i=0; i < FieldControls.Length; i++)
                {
                    // Each field is padded to two hex digits, with "00" for an empty field. For
                    // example, fields "A","1B","","C","D","E" give "0A:1B:00:0C:0D:0E".
                    buff.Append(string.IsNullOrEmpty(FieldControls[i].Text) ||
                        string.IsNullOrEmpty(FieldControls[i].ToString()) ? "00" : 
                        string.Equals("*", FieldControls[i].Text) ? FieldControls[i].ToString().PadLeft(2, '0') : 
                        FieldControls[i].Text.PadLeft(2,'0'));
                     if (i < DotControls.Length)
                    {
                        buff.Append(DotControls[i].Text);
                    }
                  }
                return buff.ToString();
            }
        }

        internal override DotControl[] DotControls
        {
            get { return mDotControls; }
        }

        /// <since>1.1.0.0</since>
        public void SetAddressBytes(byte[] bytes)
        {
            Clear();
            if (bytes == null) return;

            // Bytes beyond six are ignored, and a shorter array leaves the remaining fields
            // cleared.
            int count = Math.Min(FieldCount, bytes.Length);
            for (int i = 0; i < count; i++)
            {
                FieldControls[i].Text = FieldControls[i].GetStringValue(bytes[i]);
            }

            this.Text = base.Text;
        }

        protected override void Cleanup()
        {
            base.Cleanup();
            // After cleanup the field and dot arrays are null, so no member that reads them may
            // run afterwards.
            mDotControls = null;
            mFieldControls = null;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (!e.SuppressKeyPress)
            {
                if (e.Modifiers == Keys.Control && e.KeyCode == Keys.V)
                {
                    try
                    {
                        string txt = Clipboard.GetText();
                        if (!string.IsNullOrEmpty(txt))
                        {
                            // Exactly six parts split on ':' or on '-' are required. A mix such as
                            // "aa:bb:cc:dd:ee-ff" fails both checks and is not handled here.
                            if (txt.Split(':').Length == FieldCount || txt.Split('-').Length == FieldCount)
                            {
                                // PhysicalAddress.Parse accepts dash-separated uppercase hex, so
                                // colons are turned into dashes and the text is uppercased. For
                                // example, "aa:bb:cc:dd:ee:ff" becomes "AA-BB-CC-DD-EE-FF".
                                string parsableTxt = txt.Replace(':', '-');
                                MACAddress = PhysicalAddress.Parse(parsableTxt.ToUpper());
                                e.SuppressKeyPress = true;
                            }
                        }
                    }
                    catch
                    {
                        // An unparsable paste throws here, and the key is swallowed with the
                        // control left as it was after any earlier Clear.
                        e.SuppressKeyPress = true;
                    }
                }
                else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
                {
                    // PhysicalAddress.ToString yields uppercase hex with no separators, for
                    // example "001A2B3C4D5E".
                    Clipboard.SetText(MACAddress.ToString());
                    e.SuppressKeyPress = true;
                }
            }
        }
    }

    /// <summary>
    /// Holds a named list of description and field-code pairs.
    /// </summary>
    public class FieldCodeDictionary
    {
        #region Properties
        public List<DescriptionFieldCodePair> AvailableFieldCodes { get; set; }

        /// <summary>
        /// Name of this dictionary.
        /// </summary>
        public String DictionaryName { get; set; }
        #endregion

        public FieldCodeDictionary()
        {
            // Starts with an empty list and an empty name, so neither is null on a new instance.
            AvailableFieldCodes = new List<DescriptionFieldCodePair>();
            DictionaryName = "";
        }
    }
}
