// Stand-in for DevExpress.XtraEditors.Mask.MaskProperties (third-party DevExpress): the input mask of a text editor
// (kept; a RegEx mask's EditMask is checked by IsMatch).
using System.Text.RegularExpressions;

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
        public char PlaceHolder { get; set; } = '_';

        /// <summary>True if the text fits a RegEx or Regular mask (other masks take any text).</summary>
        public bool IsMatch(string text)
        {
            if ((MaskType != MaskType.RegEx && MaskType != MaskType.Regular) || string.IsNullOrEmpty(EditMask))
            {
                return true;
            }
            return Regex.IsMatch(text ?? "", "^(?:" + EditMask + ")$");
        }
    }
}
