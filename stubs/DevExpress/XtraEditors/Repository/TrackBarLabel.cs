// Stand-in for DevExpress.XtraEditors.Repository.TrackBarLabel (third-party DevExpress): a label under a track bar value.
namespace DevExpress.XtraEditors.Repository
{
    public class TrackBarLabel
    {
        public string Label { get; set; }
        public int Value { get; set; }
        public bool Visible { get; set; } = true;
    }
}
