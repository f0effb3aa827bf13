namespace ZenraRo.Debugger
{
    /// <summary>
    /// A position in a source file: character offset and 0-based line and column; -1 where unknown.
    /// </summary>
    public class FilePosition
    {
        public FilePosition()
            : this(-1, -1, -1, -1)
        {
        }

        public FilePosition(int fileId, int position, int line, int column)
        {
            FileId = fileId;
            Position = position;
            Line = line;
            Column = column;
        }

        public int FileId { get; set; }

        public int Position { get; set; }

        public int Line { get; set; }

        public int Column { get; set; }
    }
}
