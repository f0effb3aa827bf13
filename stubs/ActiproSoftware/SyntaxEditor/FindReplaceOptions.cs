// Stand-in for ActiproSoftware.SyntaxEditor.FindReplaceOptions (third-party ActiproSoftware SyntaxEditor): what to find; Modified tells whether an option changed since the last search.
namespace ActiproSoftware.SyntaxEditor
{
    public class FindReplaceOptions
    {
        private string mFindText = "";
        private bool mMatchCase;
        private bool mMatchWholeWord;
        private bool mSearchUp;
        private FindReplaceSearchType mSearchType;

        public bool Modified { get; set; }

        public string FindText
        {
            get { return mFindText; }
            set { Modified |= mFindText != value; mFindText = value; }
        }

        public bool MatchCase
        {
            get { return mMatchCase; }
            set { Modified |= mMatchCase != value; mMatchCase = value; }
        }

        public bool MatchWholeWord
        {
            get { return mMatchWholeWord; }
            set { Modified |= mMatchWholeWord != value; mMatchWholeWord = value; }
        }

        public bool SearchUp
        {
            get { return mSearchUp; }
            set { Modified |= mSearchUp != value; mSearchUp = value; }
        }

        public FindReplaceSearchType SearchType
        {
            get { return mSearchType; }
            set { Modified |= mSearchType != value; mSearchType = value; }
        }
    }
}
