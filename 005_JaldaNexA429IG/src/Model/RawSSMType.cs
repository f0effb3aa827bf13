/*
 * Lists the ARINC 429 Sign/Status Matrix encodings a raw value can use. Each Description attribute
 * holds the member's readable label.
 */
using System.ComponentModel;

namespace JaldaNex.A429.IG.Model
{
    public enum RawSSMType
    {
        [Description("SSM not used")]
        None,
        [Description("SSM (BCD)")]
        SSM_BCD,
        [Description("SSM (BNR)")]
        SSM_BNR,
        [Description("SSM (Discrete)")]
        SSM_DISCRETE,
        [Description("SSM (2 bit)")]
        SSM_2_BIT,
    }
}
