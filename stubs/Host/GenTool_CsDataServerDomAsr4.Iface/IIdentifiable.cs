// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the AUTOSAR element Identifiable (read from the loaded files).
using System.Collections.Generic;
using GenTool_CsDataServerAsrBase;
using Meta.Iface;

namespace GenTool_CsDataServerDomAsr4.Iface
{
    public interface IIdentifiable : IMultilanguageReferrable
    {
        IMultiLanguageOverviewParagraph Desc { get; }
        bool DescSpecified { get; }
        string Category { get; }
        bool CategorySpecified { get; }
        IAdminData AdminData { get; }
        bool AdminDataSpecified { get; }
    }
}
