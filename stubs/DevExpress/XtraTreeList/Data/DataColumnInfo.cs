// Stand-in for DevExpress.XtraTreeList.Data.DataColumnInfo (third-party DevExpress): a field of the records of a bound
// TreeList.
using System.ComponentModel;

namespace DevExpress.XtraTreeList.Data
{
    public class DataColumnInfo
    {
        public DataColumnInfo(PropertyDescriptor descriptor)
        {
            Descriptor = descriptor;
        }

        public PropertyDescriptor Descriptor { get; }
        public string ColumnName => Descriptor.Name;
        public System.Type Type => Descriptor.PropertyType;
    }
}
