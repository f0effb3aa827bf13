using System.Collections.Generic;

namespace ZenraRo.Debugger
{
    /// <summary>
    /// Encapsulates the breakpoints of a file.
    /// Also ensures list of breakpoints and files breakpoints are syncronized.
    /// </summary>
    internal class FileBreakpoints
    {
        #region Attributes

        /// <summary>
        /// Stores the <see cref="IFile"/> reference.
        /// </summary>
        private IFile mFile;

        /// <summary>
        /// List of all breakpoints in this file.
        /// </summary>
        private List<IBreakpoint> mBreakpoints;

        /// <summary>
        /// Encapsulates a map of source code line numbers to breakpoint objects.
        /// </summary>
        private Dictionary<int, IBreakpoint> mLinesToBreakpoints;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Creates the breakpoint data of a file.
        /// </summary>
        /// <param name="file">Holds the file associated with this object.</param>
        public FileBreakpoints(IFile file)
        {
            // The file is stored before the loop so duplicates can be removed from it while the
            // lists are being built.
            mFile = file;

            // Create the list of breakpoints.
            mBreakpoints = new List<IBreakpoint>();

            // Create the dictionary of lines to breakpoints.
            mLinesToBreakpoints = new Dictionary<int, IBreakpoint>();

            // First, collect all breakpoints for the specified file.
            // Moreover, remove duplicate breakpoints.
            var breakpoints = file.GetBreakpoints();
            // Only the first breakpoint per start line is kept; later ones with the same start
            // line are removed from the file, so the line map and the list hold the same set.
            foreach (IBreakpoint nextBreakpoint in breakpoints)
            {
                // Check if a breakpoint already exists at this line.
                if (mLinesToBreakpoints.ContainsKey(nextBreakpoint.Statement.StartLine))
                    mFile.RemoveBreakpoint(nextBreakpoint);
                else
                {
                    // Both collections are updated together; every other method assumes each
                    // listed breakpoint is also mapped by its start line.
                    mBreakpoints.Add(nextBreakpoint);
                    mLinesToBreakpoints[nextBreakpoint.Statement.StartLine] = nextBreakpoint;
                }
            }
        }

        #endregion

        /// <summary>
        /// Gets the first <see cref="IBreakpoint"/> at a specified source code line.
        /// </summary>
        /// <param name="lineNr">The source code line number.</param>
        /// <returns>The <see cref="IBreakpoint"/> at the specified line, if no one was found,
        ///  <c>null</c> is returned.</returns>
        public IBreakpoint GetBreakpointAtLine(int lineNr)
        {
            // Exact lookup by start line only; a line inside a multi-line statement gives null
            // here.
            return mLinesToBreakpoints.ContainsKey(lineNr) ? mLinesToBreakpoints[lineNr] : null;
        }

        /// <summary>
        /// Gets the <see cref="IBreakpoint"/> for a specific line.
        /// Please note that a breakpoint can span several linenumbers - try <see cref="GetBreakpointAtLine"/> first.
        /// </summary>
        /// <param name="lineNr">The source code line number.</param>
        /// <returns>The <see cref="IBreakpoint"/> at the specified line, if no one was found,
        ///  <c>null</c> is returned.</returns>
        public IBreakpoint GetBreakpointForLine(int lineNr)
        {
            // Linear scan over all breakpoints; the first one whose statement range includes the
            // line wins, and entries without a statement are skipped.
            foreach (IBreakpoint breakpoint in mBreakpoints)
            {
                if (breakpoint != null && breakpoint.Statement != null &&
                    lineNr >= breakpoint.Statement.StartLine && lineNr <= breakpoint.Statement.EndLine)
                    return breakpoint;
            }

            return null;
        }

        /// <summary>
        /// Adds a breakpoint to the file.
        /// </summary>
        /// <param name="lineNr">The source code line number of the breakpoint to add.</param>
        /// <param name="haltSimulation">Whether the breakpoint halts the simulation.</param>
        /// <returns>The new <see cref="IBreakpoint"/> object.</returns>
        public IBreakpoint AddBreakpoint(int lineNr, bool haltSimulation)
        {
            // The file may return null, in which case nothing is tracked and null is passed on.
            IBreakpoint bp = mFile.AddBreakpoint(lineNr, haltSimulation);
            if (bp == null)
                return null;

            // Check whether a valid statement line was determined.
            if (bp.Statement == null)
            {
                // Invalid breakpoint, remove it.
                mFile.RemoveBreakpoint(bp);
                // A breakpoint without a statement has no start line to key on, so it is removed
                // from the file again rather than tracked.
                return null;
            }

            // As in the constructor, a statement keeps the breakpoint it already has: a second
            // one on the same statement start line is removed from the file again, not tracked.
            IBreakpoint existing;
            if (mLinesToBreakpoints.TryGetValue(bp.Statement.StartLine, out existing))
            {
                if (existing != bp)
                    mFile.RemoveBreakpoint(bp);
                return null;
            }

            // Add breakpoint to the file breakpoint map.
            mBreakpoints.Add(bp);
            // Keyed by the statement start line, which can differ from the requested line.
            mLinesToBreakpoints[bp.Statement.StartLine] = bp;

            return bp;
        }

        /// <summary>
        /// Removes a breakpoint at the specified source code line.
        /// </summary>
        /// <param name="lineNr">The source code line with breakpoint to remove.</param>
        /// <returns><c>true</c> if a breakpoint was removed.</returns>
        public bool RemoveBreakpoint(int lineNr)
        {
            bool removed = false;
            IBreakpoint bp;
            // Only the start line is matched; a line in the middle of a statement removes nothing.
            mLinesToBreakpoints.TryGetValue(lineNr, out bp);
            if (bp != null)
            {
                // Remove breakpoint in CANoe and then from lists.
                mFile.RemoveBreakpoint(bp);
                // The result reflects list removal only; the file removal above is not checked.
                removed = mBreakpoints.Remove(bp);
                mLinesToBreakpoints.Remove(lineNr);
            }

            return removed;
        }

        /// <summary>
        /// Removes all breakpoints.
        /// </summary>
        public void RemoveAllBreakpoints()
        {
            // Remove all present breakpoints from CANoe.
            foreach (IBreakpoint nextBreakpoint in mBreakpoints)
                mFile.RemoveBreakpoint(nextBreakpoint);

            // Clear the breakpoint lists.
            mBreakpoints.Clear();
            // Both collections are cleared after the file removals so they stay in step.
            mLinesToBreakpoints.Clear();
        }

        /// <summary>
        /// Disables all breakpoints.
        /// </summary>
        public void DisableAllBreakpoints()
        {
            // Deactivate all present breakpoints.
            foreach (IBreakpoint nextBreakpoint in mBreakpoints)
                nextBreakpoint.Active = false;
        }

        /// <summary>
        /// Gets a collection of breakpoints for this file.
        /// </summary>
        /// <returns>Returns an IList containing all breakpoints for this file.</returns>
        public IEnumerable<IBreakpoint> GetAllBreakpoints()
        {
            // A copy is returned so callers can add or remove breakpoints while iterating it
            // without changing the internal list.
            return new List<IBreakpoint>(mBreakpoints);
        }
    } //class FileBreakpoints
}
