// Stand-in for DevExpress.XtraEditors.Controls.EditorButton (third-party DevExpress): a button of a ButtonEdit.
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Controls
{
    public class EditorButton
    {
        public EditorButton()
            : this(ButtonPredefines.Ellipsis)
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public Image Image { get; set; }
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool IsLeft { get; set; }
        public int Width { get; set; } = -1;
        public object Tag { get; set; }
        public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;

        /// <summary>The text the stand-in shows on the button.</summary>
        public string DisplayText
        {
            get
            {
                if (!string.IsNullOrEmpty(Caption))
                {
                    return Caption;
                }
                // Predefined kinds show as text characters here, where the real editor paints a
                // glyph for each kind.
                switch (Kind)
                {
                    case ButtonPredefines.Combo:
                    case ButtonPredefines.Down:
                        return "\u25BE";
                    case ButtonPredefines.Close:
                    case ButtonPredefines.Delete:
                    case ButtonPredefines.Clear:
                        return "x";
                    case ButtonPredefines.Glyph:
                        return "";
                    default:
                        return "...";
                }
            }
        }

        /// <summary>
        /// Ignores the appearances, tool tip, super tip and anchor, which the real constructor
        /// applies.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            EditorButtonImageOptions imageOptions, KeyShortcut shortcut, SerializableAppearanceObject appearance,
            SerializableAppearanceObject appearanceHovered, SerializableAppearanceObject appearancePressed,
            SerializableAppearanceObject appearanceDisabled, string toolTip, object tag, SuperToolTip superTip, ToolTipAnchor toolTipAnchor)
            : this(kind)
        {
            Caption = caption ?? "";
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = imageOptions != null ? imageOptions.Image : null;
            Shortcut = shortcut;
            Tag = tag;
        }

        internal EditorButtonCollection Collection { get; set; }

        /// <summary>The position of the button among the editor's buttons.</summary>
        public int Index => Collection != null ? Collection.IndexOf(this) : -1;

        /// <summary>
        /// Ignores the image location, appearance, super tip and transparency flag, which the real
        /// constructor applies.
        /// </summary>
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, DevExpress.XtraEditors.ImageLocation imageLocation, Image image, KeyShortcut shortcut, DevExpress.Utils.AppearanceObject appearance, string toolTip, object tag, DevExpress.Utils.SuperToolTip superTip, bool enableImageTransparency)
            : this(kind)
        {
            Caption = caption ?? "";
            Width = width;
            Enabled = enabled;
            Visible = visible;
            IsLeft = isLeft;
            Image = image;
            Shortcut = shortcut ?? KeyShortcut.Empty;
            ToolTip = toolTip;
            Tag = tag;
        }

        public string ToolTip { get; set; }

        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
    }
}
