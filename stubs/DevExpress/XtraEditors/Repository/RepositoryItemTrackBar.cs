// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTrackBar (third-party DevExpress).
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTrackBar : RepositoryItem
    {
        public override string EditorTypeName => "TrackBarControl";

        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
    }
}
