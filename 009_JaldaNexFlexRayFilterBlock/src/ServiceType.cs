/*
 * Wraps a FlexRayServiceType value for a filter and converts it to and from a fixed set of text
 * labels. The constructors and the Text setter parse a label or an integer. ToString and the Text
 * getter turn the stored value back into a label. Any label or integer that is not recognised is
 * stored as -1, which ToString renders as the wildcard "*", so unknown input comes back out as
 * "*". GetValues and GetOjects list the same twelve labels in the same order, ending with "*".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Vector.COMdbLib;

namespace JaldaNex.FlexRay.FilterBlock
{
    class ServiceType
    {
        /// <summary>
        /// Holds -1, cast to the enum, both for the wildcard and for any input that was not
        /// recognised.
        /// </summary>
        private FlexRayServiceType mValue;

        /// <summary>
        /// Returns the labels InitFromString understands plus "*". Keep this list, GetOjects and
        /// both switches in step when a service type is added.
        /// </summary>
        static public string[] GetValues()
        {
            List<string> list = new List<string>();

            list.Add("APPLICATION");
            list.Add("NM");
            list.Add("DIAG-STATE");
            list.Add("DIAG-REQUEST");
            list.Add("DIAG-RESPONSE");
            list.Add("TPL");
            list.Add("OTHER");
            list.Add("XCP_PRE_CONFIGURED");
            list.Add("XCP_RUNTIME_CONFIGURED");
            list.Add("SERVICE");
            list.Add("BAP");

            // The wildcard comes last. It has no case in InitFromString, so it falls to the
            // default there and stores -1.
            list.Add("*");

            return list.ToArray();
        }

        /// <summary>
        /// Builds one object per label in the same order as GetValues, so index i of both arrays
        /// refers to the same service type.
        /// </summary>
        static public ServiceType[] GetOjects()
        {
            List<ServiceType> list = new List<ServiceType>();

            list.Add(new ServiceType("APPLICATION"));
            list.Add(new ServiceType("NM"));
            list.Add(new ServiceType("DIAG-STATE"));
            list.Add(new ServiceType("DIAG-REQUEST"));
            list.Add(new ServiceType("DIAG-RESPONSE"));
            list.Add(new ServiceType("TPL"));
            list.Add(new ServiceType("OTHER"));
            list.Add(new ServiceType("XCP_PRE_CONFIGURED"));
            list.Add(new ServiceType("XCP_RUNTIME_CONFIGURED"));
            list.Add(new ServiceType("SERVICE"));
            list.Add(new ServiceType("BAP"));

            list.Add(new ServiceType("*"));

            return list.ToArray();
        }

        public FlexRayServiceType Type
        {
            set { mValue = value; }
            get { return mValue; }
        }

        /// <summary>
        /// The setter re-parses the string, so after Text = "foo", reading Text gives "*".
        /// </summary>
        public string Text
        {
            get { return ToString(); }
            set { InitFromString(value); }
        }

        public ServiceType(string type)
        {
            InitFromString(type);
        }

        public ServiceType(int type)
        {
            InitFromInt(type);
        }

        private void InitFromString(string s)
        {
            // Matching is exact and case-sensitive, so "nm" or " NM" reaches the default. A null
            // string also falls to the default rather than throwing.
            switch (s)
            {
                case "APPLICATION": this.mValue = FlexRayServiceType.E_SERVICETYPE_APPLICATION; break;
                case "NM": this.mValue = FlexRayServiceType.E_SERVICETYPE_NM; break;
                case "DIAG-STATE": this.mValue = FlexRayServiceType.E_SERVICETYPE_DIAG_STATE; break;
                case "DIAG-REQUEST": this.mValue = FlexRayServiceType.E_SERVICETYPE_DIAG_REQUEST; break;
                case "DIAG-RESPONSE": this.mValue = FlexRayServiceType.E_SERVICETYPE_DIAG_RESPONSE; break;
                case "TPL": this.mValue = FlexRayServiceType.E_SERVICETYPE_TPL; break;
                case "OTHER": this.mValue = FlexRayServiceType.E_SERVICETYPE_OTHER; break;
                case "XCP_PRE_CONFIGURED": this.mValue = FlexRayServiceType.E_SERVICETYPE_XCP_PRE_CONFIGURED; break;
                case "XCP_RUNTIME_CONFIGURED": this.mValue = FlexRayServiceType.E_SERVICETYPE_XCP_RUNTIME_CONFIGURED; break;
                case "SERVICE": this.mValue = FlexRayServiceType.E_SERVICETYPE_SERVICE; break;
                case "BAP": this.mValue = FlexRayServiceType.E_SERVICETYPE_BAP; break;
                default: this.mValue = (FlexRayServiceType)(-1); break;
            }
        }


        private void InitFromInt(int value)
        {
            // Only integers that name a member of the enum are kept. An integer with no matching
            // member becomes -1 and later prints as "*".
            if(Enum.IsDefined(typeof(FlexRayServiceType), value))
            {
                this.mValue = (FlexRayServiceType)(value);
            }
            else
            {
                this.mValue = (FlexRayServiceType)(-1);
            }
        }

        public override string ToString()
        {
            string s;
            switch(this.mValue)
            {
                case FlexRayServiceType.E_SERVICETYPE_APPLICATION:
                    s = "APPLICATION";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_NM:
                    s = "NM";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_DIAG_STATE:  
                    s = "DIAG-STATE";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_DIAG_REQUEST:
                    s = "DIAG-REQUEST";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_DIAG_RESPONSE:
                    s = "DIAG-RESPONSE";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_TPL:
                    s = "TPL";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_OTHER:
                    s = "OTHER";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_XCP_PRE_CONFIGURED:
                    s = "XCP_PRE_CONFIGURED";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_XCP_RUNTIME_CONFIGURED:
                    s = "XCP_RUNTIME_CONFIGURED";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_SERVICE:
                    s = "SERVICE";
                    break;
                case FlexRayServiceType.E_SERVICETYPE_BAP:
                    s = "BAP";
                    break;
                // Covers -1 and any enum member without a case above, so such a value prints as
                // the wildcard rather than under its own name.
                default: 
                    s = "*"; 
                    break;
            }

            return s;
        }
    }
}
