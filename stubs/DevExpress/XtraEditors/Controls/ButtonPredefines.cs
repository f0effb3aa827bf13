// Stand-in for DevExpress.XtraEditors.Controls.ButtonPredefines (third-party DevExpress): the kinds of editor buttons.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph = 0,
        Close = 1,
        Right = 2,
        Left = 3,
        Up = 4,
        Down = 5,
        Ellipsis = 6,
        Combo = 7,
        SpinUp = 8,
        SpinDown = 9,
        SpinRight = 10,
        SpinLeft = 11,
        OK = 12,
        Delete = 13,
        Undo = 14,
        Redo = 15,
        Plus = 16,
        Minus = 17,
        Search = 18,
        Clear = 19,
        DropDown = Combo
    }
}
