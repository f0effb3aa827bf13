// Stand-in for DevExpress.XtraEditors.Repository.TrackBarLabelCollection (third-party DevExpress).
using System.Collections.ObjectModel;

namespace DevExpress.XtraEditors.Repository
{
    public class TrackBarLabelCollection : Collection<TrackBarLabel>
    {
        public void AddRange(TrackBarLabel[] labels)
        {
            foreach (TrackBarLabel label in labels)
            {
                Add(label);
            }
        }
    }
}
