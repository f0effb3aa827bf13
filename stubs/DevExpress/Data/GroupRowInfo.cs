// Stand-in for DevExpress.Data.GroupRowInfo (third-party DevExpress).
namespace DevExpress.Data
{
    public class GroupRowInfo
    {
        public int Handle { get; set; }
        public int ChildControllerRow { get; set; }
        public int ChildControllerRowCount { get; set; }
        public byte Level { get; set; }
    }
}
