/*
 * Defines a DevExpress color editor whose color swatch is drawn as a square.
 * RegisterSquareColorEdit binds one type name to the editor, repository item, view info and
 * painter types. Both static constructors call it, so the registration exists once either type is
 * first used.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using System.ComponentModel;
using System.Drawing;

namespace JaldaNex.Graphic.GroupingHelper
{
    [UserRepositoryItem("RegisterSquareColorEdit")]
    public class RepositoryItemSquareColorEdit : DevExpress.XtraEditors.Repository.RepositoryItemColorEdit
    {
        #region Static public fields
        public const string SquareColorEditName = "SquareColorEdit";
        static RepositoryItemSquareColorEdit()
        {
            RegisterSquareColorEdit();
        }

        #endregion Static public fields

        #region Ctor.

        public RepositoryItemSquareColorEdit()
            : base()
        {
        }

        public override string EditorTypeName
        {
            get { return SquareColorEditName; }
        }

        public static void RegisterSquareColorEdit()
        {
            Image img = null;
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(SquareColorEditName, typeof(SquareColorEdit),
                typeof(RepositoryItemSquareColorEdit),
                typeof(ColorEditViewInfoDescendant),
                new DevExpress.XtraEditors.Drawing.ColorEditPainter(),
                true, img));
        }

        #endregion Ctor.

        public override void Assign(DevExpress.XtraEditors.Repository.RepositoryItem item) 
        {
            // The finally block ends the update even if base.Assign throws.
            BeginUpdate();
            try
            {
                base.Assign(item);
                RepositoryItemSquareColorEdit source = item as RepositoryItemSquareColorEdit;
                if (source == null) return;                 
            }
            finally
            {
                EndUpdate();
            }
        }
            
    }


    [ToolboxItem(true)]
    public class SquareColorEdit : DevExpress.XtraEditors.ColorEdit
    {
        #region Ctor.

        static SquareColorEdit()
        {
            RepositoryItemSquareColorEdit.RegisterSquareColorEdit();
        }

        public SquareColorEdit()
        {
        }

        public override string EditorTypeName
        {
            get { return "SquareColorEdit"; }
        }

        /// <summary>
        /// Returns null if the underlying repository item is not a RepositoryItemSquareColorEdit.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSquareColorEdit Properties
        {
            get { return base.Properties as RepositoryItemSquareColorEdit; }
        }

        #endregion Ctor.  
    }
    
    public class ColorEditViewInfoDescendant : DevExpress.XtraEditors.ViewInfo.ColorEditViewInfo
    {
        #region Methods

        public ColorEditViewInfoDescendant(DevExpress.XtraEditors.Repository.RepositoryItem item)
            : base(item)
        {

        }

        /// <summary>
        /// With Default alignment the box rectangle is not changed here. Otherwise the mask box is
        /// shrunk by ColorIndent minus one on each side, the width is set to the height, and X is
        /// placed by alignment. For a mask box at 0,0 sized 100x20 with ColorIndent 3, this gives
        /// 2,2 at 96x16, then 16x16. Far puts X at 100-3-16=81, Center at (100-16)/2=42, and Near
        /// keeps X at 2.
        /// </summary>
        protected override void CalcColorBoxRect()
        {
            if (Item.ColorAlignment == HorzAlignment.Default) return;
            fColorBoxRect = Rectangle.Inflate(MaskBoxRect, -ColorIndent + 1, -ColorIndent + 1);
            fColorBoxRect.Width = fColorBoxRect.Height; //mask box is too long for a square so => make it square
            if (Item.ColorAlignment == HorzAlignment.Far) // Right Aligned
                fColorBoxRect.X = MaskBoxRect.Right - ColorIndent - fColorBoxRect.Width;
            if (Item.ColorAlignment == HorzAlignment.Center) // Centered
                fColorBoxRect.X = MaskBoxRect.Left + (MaskBoxRect.Width - fColorBoxRect.Width) / 2;
        }

        #endregion Methods
    }
}
