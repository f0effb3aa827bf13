/*
 * Defines a button editor whose painter shortens long path text to fit the content area,
 * registered under EditorName. RegisterPathButtonEdit ties that name to VectorPathButtonEdit, the
 * repository item, the stock ButtonEditViewInfo and a PathEditPainter, and both static
 * constructors call it. At paint time the painter draws the buttons, shortens the display text to
 * the content width with PathUtil.GetShortenedPath, and draws it centred vertically.
 */
namespace Vector.Common.DevExpress
{
    using System.ComponentModel;
    using System.Drawing;

    using global::DevExpress.XtraEditors;
    using global::DevExpress.XtraEditors.Repository;

    using global::DevExpress.Utils;
    using global::DevExpress.XtraEditors.Registrator;
    using global::DevExpress.XtraEditors.ViewInfo;
    using global::DevExpress.XtraEditors.Drawing;

    /// <summary>
    /// From http://www.devexpress.com/Support/Center/p/Q487201.aspx.
    /// A customized ButtonEdit which has shortend path output when text is too long (centered
    /// text) with an ellipsis "..." replacing the shortended text.
    /// 
    /// Example: 'C:\Data\1\2\3.txt' becomes 'C:\Data\...3.txt'
    /// 
    /// Modify "result = ShlwApi.PathCompactPathEx(destinationCharBuffer, sourceCharBuffer, mLength, 0);"
    /// to change the behavior:
    ///     GetShortenedPath(PathSource, Font, ActualWidth, false); 'C:\Data\...\3.txt'
    ///     GetShortenedPath(PathSource, Font, ActualWidth, true);  'C:\Data\1\2\...\3.txt'
    ///     GetShortenedPath(PathSource, Font, ActualWidth, false, 4); 'C:\Data ...3.txt'
    /// </summary>
    [UserRepositoryItem("RegisterPathButtonEdit")]
    public class RepositoryItemPathButtonEdit : RepositoryItemButtonEdit
    {
        public const string EditorName = "PathButtonEdit";

        static RepositoryItemPathButtonEdit()
        {
            RegisterPathButtonEdit();
        }


        public static void RegisterPathButtonEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                    EditorName,
                    typeof(VectorPathButtonEdit),
                    typeof(RepositoryItemPathButtonEdit),
                    typeof(ButtonEditViewInfo),
                    new PathEditPainter(),
                    true,
                    (Image)null));
        }
        

        public override string EditorTypeName
        {
            get
            {
                return EditorName;
            }
        }
    }


    public class PathEditPainter : ButtonEditPainter
    {
         /// <summary>
         /// Replaces the base text drawing: the buttons are drawn first, then the shortened text
         /// instead of the full DisplayText.
         /// </summary>
         protected override void DrawText(ControlGraphicsInfoArgs info)
         {
             base.DrawButtons(info);
             
             string text = info.ViewInfo.DisplayText;
             Font font = info.ViewInfo.Appearance.Font;
             // PathUtil receives the font and the available width so it can measure the text,
             // while the last two arguments fix the shortening style.
             string newText = PathUtil.GetShortenedPath(text, font, info.ViewInfo.ContentRect.Width, false, 4);
             // The text box is inset 2 px from the left, one font line high and centred
             // vertically; for example, content height 20 with a 14 px font gives a Y offset of
             // (int)(10 - 7) = 3.
             Rectangle r = new Rectangle()
             {
                 Width = info.ViewInfo.ContentRect.Width - 2,
                 Height = info.ViewInfo.Appearance.FontHeight,
                 X = info.ViewInfo.ContentRect.X + 2,
                 Y = info.ViewInfo.ContentRect.Y + (int)(info.ViewInfo.ContentRect.Height / 2.0 - info.ViewInfo.Appearance.FontHeight / 2.0)
             };

             ButtonEditViewInfo vi = (ButtonEditViewInfo)info.ViewInfo;
             DrawString(info, r, newText, vi.PaintAppearance);
         }
    }


    [ToolboxItem(true)]
    public class VectorPathButtonEdit : ButtonEdit
    {
        /// <summary>
        /// Registering here too means the editor name is known even when only the control type is
        /// used.
        /// </summary>
        static VectorPathButtonEdit()
        {
            RepositoryItemPathButtonEdit.RegisterPathButtonEdit();
        }

        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemPathButtonEdit.EditorName;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPathButtonEdit Properties
        {
            get
            {
                // Returns null if the base properties object is not a
                // RepositoryItemPathButtonEdit.
                return base.Properties as RepositoryItemPathButtonEdit;
            }
        }
    }
}
