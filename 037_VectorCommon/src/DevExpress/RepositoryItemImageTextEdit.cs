using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace Vector.Common.DevExpress
{
    /// <summary>
    /// Settings of the text editor with an icon (ImageTextEdit): the image list and index of the icon, its side, and
    /// the icon click.
    /// </summary>
    [UserRepositoryItem("RegisterCustomIconTextEdit")]
    public class RepositoryItemImageTextEdit : RepositoryItemTextEdit, IIconSelector
    {
        /// <summary>
        /// This name links the item, the control, the view info and the painter in the editor registry.
        /// </summary>
        public const string ImageTextEditName = "ImageTextEdit";

        static RepositoryItemImageTextEdit()
        {
            RegisterCustomIconTextEdit();
        }

        public event IconClickEventHandler IconClick;

        public event OnIconSelectionEventHandler OnIconSelection;

        public override string EditorTypeName
        {
            get { return ImageTextEditName; }
        }

        /// <summary>
        /// An ImageList or ImageCollection holding the icon.
        /// </summary>
        [Category("Icon")]
        public object ImageList { get; set; }

        [DefaultValue(-1), Category("Icon")]
        public int ImageIndex { get; set; } = -1;

        /// <summary>
        /// Far puts the icon at the right end, any other value at the left.
        /// </summary>
        [Category("Icon")]
        public HorzAlignment ImageAlignment { get; set; }

        public static void RegisterCustomIconTextEdit()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(
                ImageTextEditName,
                typeof(ImageTextEdit),
                typeof(RepositoryItemImageTextEdit),
                typeof(ImageTextEditViewInfo),
                new ImageTextEditPainter(),
                true));
        }

        /// <summary>
        /// Raises IconClick with the click position relative to the icon.
        /// </summary>
        public void RaiseIconClick(MouseEventArgs e)
        {
            IconClick?.Invoke(OwnerEdit ?? (object)this, e);
        }

        /// <summary>
        /// Lets a handler choose the icon before it is drawn.
        /// </summary>
        public void RaiseOnIconSelection(OnIconSelectionEventArgs e)
        {
            OnIconSelection?.Invoke(OwnerEdit ?? (object)this, e);
        }
    }
}
