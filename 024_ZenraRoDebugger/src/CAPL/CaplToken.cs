namespace ZenraRo.Debugger.CAPL
{
    /// <summary>
    /// A token the CAPL lexer found: its offset, length and grammar token value (see CaplGrammar).
    /// </summary>
    internal class CaplToken
    {
        public CaplToken(int offset, int length, int id)
        {
            StartOffset = offset;
            Length = length;
            ID = id;
        }

        public int StartOffset { get; private set; }

        public int Length { get; private set; }

        public int ID { get; private set; }
    }
}
