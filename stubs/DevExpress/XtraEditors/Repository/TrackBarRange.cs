// Stand-in for DevExpress.XtraEditors.Repository.TrackBarRange (third-party DevExpress): the two values of a range track bar.
namespace DevExpress.XtraEditors.Repository
{
    public struct TrackBarRange
    {
        public TrackBarRange(int minimum, int maximum)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public int Minimum { get; set; }
        public int Maximum { get; set; }
    }
}
