// Stand-in for the window side of the host's start-value service (namespace JaldaNex.StartValuesService).

namespace JaldaNex.StartValuesService
{
    public interface IStartValuesAdapter
    {
        void RequestStartValues(Command command, string groupName);

        bool ImportStartValueList(string filePath, ref string errorMessage);

        bool AppendStartValueList(string filePath, ref string errorMessage);

        bool ExportStartValueList(string filePath, ref string errorMessage);

        bool DeleteStartValueList(ref string errorMessage);

        void UpdateStartValues(string groupName, bool onlyActiveStartValues);

        void UpdateSymbols(string groupName);
    }
}
