// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element SomeipFieldDeployment (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface ISomeipFieldDeployment : IIdentifiable
    {
        IARRef<IField> Field { get; }
        bool FieldSpecified { get; }
        ISomeipMethodDeployment Get { get; }
        bool GetSpecified { get; }
        ISomeipMethodDeployment Set { get; }
        bool SetSpecified { get; }
        ISomeipEventDeployment Notifier { get; }
        bool NotifierSpecified { get; }
    }
}
