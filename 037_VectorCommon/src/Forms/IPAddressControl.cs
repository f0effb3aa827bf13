/*
 * Provides an IPv4 entry control made of four numeric fields separated by three dot controls,
 * building on AddressControl. Addresses come in through the IPAddress property, SetAddressBytes or
 * a Ctrl+V paste, and all three clear the fields before loading bytes. Values go out as an
 * IPAddress, as a zero-padded string, or through Ctrl+C.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Vector.Common.Forms
{
    /// <summary>
    /// Allows the user to enter an IPV4 address
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1056:UriPropertiesShouldNotBeStrings", Justification = "The wrapped type is a string")]
    public class IPAddressControl : AddressControl
    {
        private const int cFieldCount = 4;

        /// <summary>
        /// One separator sits between each pair of adjacent fields, hence one fewer than the field
        /// count.
        /// </summary>
        private DotControl[] mDotControls = new DotControl[cFieldCount-1];
        private FieldControl[] mFieldControls = new FieldControl[cFieldCount]; 

        public IPAddressControl() : base(cFieldCount)
        {

        }

        /// <since>1.1.0.0</since>"
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPAddress IPAddress
        {
            get
            {
                // new IPAddress(byte[]) gives an IPv4 address for 4 bytes and IPv6 for 16, and
                // throws for any other length.
                return new IPAddress(AddressAsByteArray);
            }
            set
            {
                // Clearing first means null, or an address of another family such as IPv6, leaves
                // the control empty.
                Clear();
                if (value == null) return;

                if (value.AddressFamily == AddressFamily.InterNetwork)
                {
                    SetAddressBytes(value.GetAddressBytes());
                }
            }
        }

        /// <since>1.1.0.0</since>"
        [Browsable(false)]
        public override FieldControl[] FieldControls
        {
            get { return mFieldControls; }
        }

        /// <since>1.1.0.0</since>"
        [Browsable(false)]
        public string FormatedString
        {
            get
            {
                StringBuilder buff = new StringBuilder();
                for (int i = 0; i < FieldControls.Length; i++)
                {
                    buff.Append(string.IsNullOrEmpty(FieldControls[i].Text) ||
                        string.IsNullOrEmpty(FieldControls[i].ToString()) ? "000" :
                        string.Equals("*", FieldControls[i].Text) ? FieldControls[i].ToString().PadLeft(3, '0') :
                        FieldControls[i].Text.PadLeft(3, '0'));
                    if (i < DotControls.Length)
                    {
                        buff.Append(DotControls[i].Text);
                    }
                }
                return buff.ToString();
            }
        }

        /// <since>1.1.0.0</since>"
        internal override DotControl[] DotControls
        {
            get { return mDotControls; }
        }

        /// <since>1.1.0.0</since>"
        public void SetAddressBytes(byte[] bytes)
        {
            Clear();
            if (bytes == null) return;

            // Extra bytes are ignored and missing ones leave later fields cleared; for example, a
            // 2-byte array fills only the first two fields.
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
            // After cleanup FieldControls and DotControls return null, so no member that reads
            // them may run afterwards.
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
                        // Only text with exactly four dot-separated parts is handled; anything
                        // else is left to normal key processing.
                        if (!string.IsNullOrEmpty(txt) && txt.Split('.').Length == FieldCount)
                        {
                            StringBuilder sb = new StringBuilder();
                            List<string> fields = new List<string>(txt.Split('.'));
                            for (int i = 0; i < FieldCount; i++)
                            {
                                sb.Append(Convert.ToUInt16(fields[i]).ToString());
                                if (i < FieldCount - 1)
                                {
                                    sb.Append('.');
                                }
                            }
                            IPAddress ip;
                            // A part from 256 to 65535 fails TryParse, so the current address
                            // stays in place, but the key is still suppressed.
                            if (IPAddress.TryParse(sb.ToString(), out ip))
                            {
                                IPAddress = ip;
                            }
                            e.SuppressKeyPress = true;
                        }
                    }
                    catch
                    {
                        e.SuppressKeyPress = true;
                    }
                }
                else if (e.Modifiers == Keys.Control && e.KeyCode == Keys.C)
                {
                    // Copies the dotted form, with no leading zeros.
                    Clipboard.SetText(IPAddress.ToString());
                    e.SuppressKeyPress = true;
                }
            }
        }
    }
}
