// Stand-in for the maker's curve editor point table (namespace JaldaNex.GraphicalEditor.ModelTable): lists the points of
// its model.
using System.Windows.Forms;
using JaldaNex.GraphicalEditor.Model;

namespace JaldaNex.GraphicalEditor.ModelTable
{
    /// <summary>
    /// A table of the points of a curve.
    /// </summary>
    public class ModelTable : ListBox
    {
        private DataPointsManager mDataModel;

        public DataPointsManager DataModel
        {
            get { return mDataModel; }
            set
            {
                mDataModel = value;
                if (mDataModel != null)
                    mDataModel.ConfigurationChanged += delegate { Fill(); };
                Fill();
            }
        }

        private void Fill()
        {
            Items.Clear();
            if (mDataModel == null)
                return;
            foreach (DataPoint point in mDataModel.GetSortedClientPointsList())
                Items.Add(point.X + "\t" + point.Y);
        }
    }
}
