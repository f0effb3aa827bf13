// Stand-in for DevExpress.XtraEditors.Registrator.EditorRegistrationInfo (third-party DevExpress): the editor registry,
// holding the stand-in's own editors and those the callers register.
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorRegistrationInfo
    {
        private static EditorRegistrationInfo sDefault;

        public static EditorRegistrationInfo Default
        {
            get
            {
                if (sDefault == null)
                {
                    sDefault = new EditorRegistrationInfo();
                    sDefault.RegisterBuiltIn();
                }
                return sDefault;
            }
        }

        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();

        private void RegisterBuiltIn()
        {
            Editors.Add(new EditorClassInfo("TextEdit", typeof(TextEdit), typeof(RepositoryItemTextEdit), typeof(TextEditViewInfo), new TextEditPainter(), true));
            Editors.Add(new EditorClassInfo("ButtonEdit", typeof(ButtonEdit), typeof(RepositoryItemButtonEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("ComboBoxEdit", typeof(ComboBoxEdit), typeof(RepositoryItemComboBox), typeof(ComboBoxViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("ImageComboBoxEdit", typeof(ImageComboBoxEdit), typeof(RepositoryItemImageComboBox), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("PopupBaseEdit", typeof(PopupBaseEdit), typeof(RepositoryItemPopupBase), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("LookUpEdit", typeof(LookUpEdit), typeof(RepositoryItemLookUpEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("TreeListLookUpEdit", typeof(TreeListLookUpEdit), typeof(RepositoryItemTreeListLookUpEdit), typeof(ButtonEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("PopupContainerEdit", typeof(PopupContainerEdit), typeof(RepositoryItemPopupContainerEdit), typeof(PopupContainerEditViewInfo), new ButtonEditPainter(), true));
            Editors.Add(new EditorClassInfo("CheckEdit", typeof(CheckEdit), typeof(RepositoryItemCheckEdit), typeof(CheckEditViewInfo), new BaseEditPainter(), true));
            Editors.Add(new EditorClassInfo("MarqueeProgressBar", typeof(MarqueeProgressBarControl), typeof(RepositoryItemMarqueeProgressBar), typeof(MarqueeProgressBarViewInfo), new ProgressBarPainter(), true));
            Editors.Add(new EditorClassInfo("ColorEdit", typeof(ColorEdit), typeof(RepositoryItemColorEdit), typeof(ColorEditViewInfo), new ColorEditPainter(), true));
        }
    }
}
