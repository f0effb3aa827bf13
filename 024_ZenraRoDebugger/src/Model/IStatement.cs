namespace ZenraRo.Debugger
{
    /// <summary>
    /// A statement of the debugged program: the file it is in and its 1-based source range.
    /// </summary>
    public interface IStatement
    {
        int FileId { get; }
        int StartLine { get; }
        int StartColumn { get; }
        int EndLine { get; }
        int EndColumn { get; }
    }
}
