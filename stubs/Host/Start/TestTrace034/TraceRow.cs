// Host stand-in for part 034: one row of the test trace (an event of a test run).
namespace HostStart.TestTrace034
{
    /// <summary>
    /// One trace row. Kind is the ID of the predefined filter the row belongs to (1 command, 2 information,
    /// 3 wait, 10 test configuration, 11 test step information, 12 test step evaluation).
    /// </summary>
    public class TraceRow
    {
        public const int Command = 1;
        public const int Information = 2;
        public const int Wait = 3;
        public const int TestConfiguration = 10;
        public const int TestStepInformation = 11;
        public const int TestStepEvaluation = 12;

        public TraceRow(long timeNS, int kind, string name, string verdict, string comment)
        {
            TimeNS = timeNS;
            Kind = kind;
            Name = name;
            Verdict = verdict;
            Comment = comment;
        }

        public long TimeNS { get; private set; }

        public int Kind { get; private set; }

        public string Name { get; private set; }

        /// <summary>
        /// "pass", "fail" or empty.
        /// </summary>
        public string Verdict { get; private set; }

        public string Comment { get; private set; }

        /// <summary>
        /// ID of the marker on this row, 0 without one.
        /// </summary>
        public int MarkerID { get; set; }

        public string MarkerName { get; set; }

        public bool MarkerHidden { get; set; }

        public string KindName
        {
            get
            {
                switch (Kind)
                {
                    case Command: return "Command";
                    case Information: return "Information";
                    case Wait: return "Wait";
                    case TestConfiguration: return "Test configuration";
                    case TestStepInformation: return "Test step information";
                    default: return "Test step evaluation";
                }
            }
        }
    }
}
