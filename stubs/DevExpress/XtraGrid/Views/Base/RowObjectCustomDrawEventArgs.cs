// Stand-in for DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventArgs (third-party DevExpress): a row part (e.g. a
// group row) about to be painted; Info holds the painter's data.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace DevExpress.XtraGrid.Views.Base
{
    public class RowObjectCustomDrawEventArgs : CustomDrawObjectEventArgs
    {
        public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, ObjectInfoArgs info, AppearanceObject appearance)
            : base(cache, info, appearance)
        {
            RowHandle = rowHandle;
        }

        public int RowHandle { get; }
    }
}
