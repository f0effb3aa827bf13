/*
 * Names four data sources, the last combining data model and system variable.
 */
using System.Windows.Forms;

namespace JaldaNex.AFDX.FilterBlock.Controls
{
    public enum EDataSource
    {
        kNone,
        kDataModel,
        kSystemVariable,
        kDataModelAndSystemVariable
    }
}
