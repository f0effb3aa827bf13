// Stands in for the maker's ARXML data server (GenTool_CsDataServerDomAsr4): the kind of a data filter of a transmission mode condition.
namespace GenTool_CsDataServerDomAsr4.Iface
{
    public enum DataFilterTypeEnum
    {
        always = 0,
        mask = 1,
        maskedNewDiffersMaskedOld = 2,
        maskedNewDiffersX = 3,
        maskedNewEqualsX = 4,
        never = 5,
        newIsOutside = 6,
        newIsWithin = 7,
        oneEveryN = 8,
        maskedNewEqualSet = maskedNewEqualsX,
        maskedNewDifferentSet = maskedNewDiffersX,
        maskedOldEqualSet = 9,
        maskedOldDifferentSet = maskedNewDiffersMaskedOld,
    }
}
