// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override string EditorTypeName => "CheckEdit";

        public string Caption { get; set; } = "";
    

        public DevExpress.XtraEditors.Controls.CheckStyles CheckStyle { get; set; }

        public System.Drawing.Image PictureChecked { get; set; }

        public System.Drawing.Image PictureUnchecked { get; set; }


        public event System.EventHandler CheckedChanged;

        public override void RaiseEditValueChanged(object sender)
        {
            base.RaiseEditValueChanged(sender);
            CheckedChanged?.Invoke(sender, System.EventArgs.Empty);
        }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;

        public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }

        public bool AutoWidth { get; set; }

        /// <summary>
        /// Never raised here; DevExpress raises this and the next event to map edit values and
        /// check states.
        /// </summary>
        public event DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventHandler QueryCheckStateByValue;

        public event DevExpress.XtraEditors.Controls.QueryValueByCheckStateEventHandler QueryValueByCheckState;
    }
}
