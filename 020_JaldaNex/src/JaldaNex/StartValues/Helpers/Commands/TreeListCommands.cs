/*
 * Wraps each tree-list action as a command object that holds its arguments and, when executed,
 * forwards them to one ITreeListCommandHandler method. TreeListCommandManager runs every command
 * and keeps the undo stack. Commands derived from UndoableCommand are pushed after they run so
 * Undo can reverse them later; commands derived from OrderCommand empty the stack. Each concrete
 * class here derives from exactly one of the two, and only RemoveCmd is undoable, so here the
 * stack holds only removals made since the last other command.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using JaldaNex.StartValues.Helpers.DataExchange;
using JaldaNex.StartValues.Presenter;
using JaldaNex.StartValuesService;

namespace JaldaNex.StartValues.Helpers.Commands
{    
    /// <summary>
    /// Base of every command; ExecuteCommand only needs Execute, and it checks the runtime subclass
    /// to decide what happens to the undo stack.
    /// </summary>
    abstract class TreeListCommand
    {        
        internal abstract void Execute();
    }

    /// <summary>
    /// Command which is to change the order of the unordered element list
    /// </summary>
    abstract class OrderCommand : TreeListCommand
    {        
    }

    /// <summary>
    /// ExecuteCommand pushes these onto the undo stack, and TreeListCommandManager.Undo reverses
    /// them, newest first.
    /// </summary>
    abstract class UndoableCommand : TreeListCommand
    {        
        internal abstract void Undo();        
    }
        
    /// <summary>
    /// Undoable Command for deleting elements from a treelist
    /// </summary>
    class RemoveCmd : UndoableCommand
    {        
        /// <summary>
        /// Both dictionaries start empty, but the constructor replaces them with the caller's
        /// instances; the int keys are passed on unchanged.
        /// </summary>
        private Dictionary<int, StartValuePresenter> mDeleteList = new Dictionary<int, StartValuePresenter>();
        private Dictionary<int, StartValueBaseDataExchange> mUndoDeleteList = new Dictionary<int, StartValueBaseDataExchange>();
        private ITreeListCommandHandler mCmdHandler;
        
        /// <summary>
        /// undoList is separate from deleteList because Undo gives the handler
        /// StartValueBaseDataExchange data to add back, not the presenters that were removed.
        /// </summary>
        internal RemoveCmd(ITreeListCommandHandler cmdHandler, Dictionary<int, StartValuePresenter> deleteList, Dictionary<int, StartValueBaseDataExchange> undoList)
        {
            mCmdHandler = cmdHandler;
            mDeleteList = deleteList;
            mUndoDeleteList = undoList;            
        }

        internal override void Execute()
        {            
            // The list reference is released after the handler call, so each RemoveCmd carries its
            // removal data for one Execute.
            mCmdHandler.ExecRemoveCmd(mDeleteList);
            mDeleteList = null;
        }

        internal override void Undo()
        {            
            // The undo data is released the same way, so one RemoveCmd supplies it for a single
            // Undo.
            mCmdHandler.ExecAddCmd(mUndoDeleteList);
            mUndoDeleteList = null;
        }        
    }

    /// <summary>
    /// Command for Group Creation
    /// </summary>
    class CreateGroupCmd : OrderCommand
    {
        private int mInsertIndex = -1;
        private Dictionary<int, StartValuePresenter> mStartValueList = new Dictionary<int, StartValuePresenter>();
        private ITreeListCommandHandler mCmdHandler;
        
        /// <summary>
        /// The parameter named deleteList holds the start values handed to the handler for the new
        /// group at insertIndex.
        /// </summary>
        internal CreateGroupCmd(ITreeListCommandHandler cmdHandler, int insertIndex, Dictionary<int, StartValuePresenter> deleteList)
        {
            mStartValueList = deleteList;
            // -1 is only the field default; the constructor always replaces it.
            mInsertIndex = insertIndex;
            mCmdHandler = cmdHandler;            
        }

        internal override void Execute()
        {
            mCmdHandler.ExecCreateGroupCmd(mInsertIndex, mStartValueList);
        }
    }

    /// <summary>
    /// Command for Move
    /// </summary>
    class MoveCmd : OrderCommand
    {
        private Dictionary<int, StartValuePresenter> mStartValueList = new Dictionary<int, StartValuePresenter>();
        private StartValuePresenter mTarget;
        private bool mMoveAtEnd = false;
        private ITreeListCommandHandler mCmdHandler;
        
        /// <summary>
        /// moveAtEnd is passed to the handler together with target; how the two combine is decided
        /// in ExecMoveCmd.
        /// </summary>
        internal MoveCmd(ITreeListCommandHandler cmdHandler, StartValuePresenter target, Dictionary<int, StartValuePresenter> moveList, bool moveAtEnd)
        {
            mStartValueList = moveList; mTarget = target; mMoveAtEnd = moveAtEnd; mCmdHandler = cmdHandler;
        }
        
        internal override void Execute()
        {            
            mCmdHandler.ExecMoveCmd(mTarget, mStartValueList, mMoveAtEnd);            
        }
    }

    /// <summary>
    /// Command for Insert Symbols
    /// </summary>
    class InsertSymbolCmd : OrderCommand
    {
        /// <summary>
        /// Insert and paste take an ordered List rather than a keyed Dictionary, so the handler
        /// receives the values in the caller's order.
        /// </summary>
        private List<StartValuePresenter> mStartValueList = new List<StartValuePresenter>();
        private StartValuePresenter mTarget;
        private ITreeListCommandHandler mCmdHandler;
        
        internal InsertSymbolCmd(ITreeListCommandHandler cmdHandler, StartValuePresenter targetData, List<StartValuePresenter> startValueList)
        {
            mStartValueList = startValueList;
            mTarget = targetData;
            mCmdHandler = cmdHandler;
        }

        internal override void Execute()
        {    
            mCmdHandler.ExecInsertSymbolCmd(mTarget, mStartValueList);
        }
    }

    /// <summary>
    /// Copy is an OrderCommand, so it is not put on the undo stack and it clears that stack.
    /// </summary>
    class CopyCmd : OrderCommand
    {
        private Dictionary<int, StartValuePresenter> mStartValueList = new Dictionary<int, StartValuePresenter>();
        private StartValuePresenter mTarget = null;
        private bool mCopyAtEnd = false;
        private ITreeListCommandHandler mCmdHandler;
        
        internal CopyCmd(ITreeListCommandHandler cmdHandler, StartValuePresenter target, Dictionary<int, StartValuePresenter> startValueList, bool copyAtEnd)
        {
            mStartValueList = startValueList; mTarget = target; mCopyAtEnd = copyAtEnd; mCmdHandler = cmdHandler;
        }

        internal override void Execute()
        {
            mCmdHandler.ExecCopyCmd(mTarget, mStartValueList, mCopyAtEnd);            
        }
    }

    /// <summary>
    /// Command for paste symbols
    /// </summary>
    class PasteSymbolCmd : OrderCommand
    {
        private List<StartValuePresenter> mStartValueList = new List<StartValuePresenter>();
        private StartValuePresenter mTarget = null;
        private ITreeListCommandHandler mCmdHandler;
        
        internal PasteSymbolCmd(ITreeListCommandHandler cmdHandler, StartValuePresenter targetData, List<StartValuePresenter> startValueList)
        {
            mStartValueList = startValueList;
            mTarget = targetData;
            mCmdHandler = cmdHandler;
        }

        internal override void Execute()
        {            
            mCmdHandler.ExecPasteCmd(mTarget, mStartValueList);
        }
    }

    class ExportCmd : OrderCommand
    {
        private string mFilePath = "";
        private ITreeListCommandHandler mCmdHandler;
        
        /// <summary>
        /// The path is handed to the handler as given; the command itself does not check it.
        /// </summary>
        internal ExportCmd(ITreeListCommandHandler cmdHandler, string filePath)
        {
            mFilePath = filePath;
            mCmdHandler = cmdHandler;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecExportCmd(mFilePath);
        }
    }

    class ImportCmd : OrderCommand
    {
        private string mFilePath = "";
        private ITreeListCommandHandler mCmdHandler;
        private ImportMode mMode;
                
        /// <summary>
        /// mode is passed to ExecImportCmd unchanged, together with the path.
        /// </summary>
        internal ImportCmd(ITreeListCommandHandler cmdHandler, string filePath, ImportMode mode)
        {
            mFilePath = filePath;
            mMode = mode;
            mCmdHandler = cmdHandler;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecImportCmd(mFilePath, mMode);
        }
    }

    class ResetStartValuesToInitialValuesCmd : OrderCommand
    {
        /// <summary>
        /// Command.MANUAL is only the field default; the constructor always overwrites it with
        /// cmdType, and the three commands below follow the same pattern.
        /// </summary>
        private Command mCmdType = Command.MANUAL;
        private ITreeListCommandHandler mCmdHandler;
                
        internal ResetStartValuesToInitialValuesCmd(ITreeListCommandHandler cmdHandler, Command cmdType)
        {
            mCmdHandler = cmdHandler;
            mCmdType = cmdType;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecResetStartValuesToInitialValuesCmd(mCmdType);            
        }
    }

    class ResetStartValuesToCurrentValuesCmd : OrderCommand
    {
        private Command mCmdType = Command.MANUAL;
        private ITreeListCommandHandler mCmdHandler;
                
        internal ResetStartValuesToCurrentValuesCmd(ITreeListCommandHandler cmdHandler, Command cmdType)
        {
            mCmdHandler = cmdHandler;
            mCmdType = cmdType;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecResetStartValuesToCurrentValuesCmd(mCmdType);            
        }
    }

    class SetSymbolsToStartValuesCmd : OrderCommand
    {
        private Command mCmdType = Command.MANUAL;
        private ITreeListCommandHandler mCmdHandler;
                
        internal SetSymbolsToStartValuesCmd(ITreeListCommandHandler cmdHandler, Command cmdType)
        {        
            mCmdHandler = cmdHandler;
            mCmdType = cmdType;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecSetSymbolsToStartValuesCmd(mCmdType);            
        }
    }

    class ResetSymbolsToInitialValuesCmd : OrderCommand
    {
        private Command mCmdType = Command.MANUAL;
        private ITreeListCommandHandler mCmdHandler;
                
        internal ResetSymbolsToInitialValuesCmd(ITreeListCommandHandler cmdHandler, Command cmdType)
        {
            mCmdHandler = cmdHandler;
            mCmdType = cmdType;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecResetSymbolsToInitialValuesCmd(mCmdType);            
        }
    }

    /// <summary>
    /// The expand and collapse commands carry no data besides the handler, so everything they act
    /// on is decided inside the handler method they call.
    /// </summary>
    class ExpandAllCmd : OrderCommand
    {
        private ITreeListCommandHandler mCmdHandler;
                        
        internal ExpandAllCmd(ITreeListCommandHandler cmdHandler)
        {
            mCmdHandler = cmdHandler;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecExpandAllCmd();            
        }
    }

    class ExpandSelectedCmd : OrderCommand
    {
        private ITreeListCommandHandler mCmdHandler;
                        
        internal ExpandSelectedCmd(ITreeListCommandHandler cmdHandler)
        {
            mCmdHandler = cmdHandler;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecExpandSelectedCmd();            
        }
    }

    class CollapseAllCmd : OrderCommand
    {
        private ITreeListCommandHandler mCmdHandler;
                        
        internal CollapseAllCmd(ITreeListCommandHandler cmdHandler)
        {
            mCmdHandler = cmdHandler;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecCollapseAllCmd();            
        }
    }

    class CollapseSelectedCmd : OrderCommand
    {
        private ITreeListCommandHandler mCmdHandler;
                        
        internal CollapseSelectedCmd(ITreeListCommandHandler cmdHandler)
        {
            mCmdHandler = cmdHandler;
        }
        
        internal override void Execute()
        {
            mCmdHandler.ExecCollapseSelectedCmd();            
        }
    }

    class TreeListCommandManager
    {
        /// <summary>
        /// Non-generic stack; only UndoableCommand instances are pushed, which keeps the cast in
        /// Undo valid.
        /// </summary>
        private Stack mUndoStack = new Stack();
        
        internal bool CanUndo
        {
            get { return mUndoStack.Count > 0; }
        }

        internal event EventHandler UndoStackChanged;

        internal void ExecuteCommand(TreeListCommand cmd)
        {
            // Runs before any change to the stack, so a command that throws leaves the stack
            // untouched and raises no event.
            cmd.Execute();
            if (cmd is UndoableCommand)
            {
                mUndoStack.Push(cmd);
            }
            // An OrderCommand empties the stack, so no removal made before it can be undone.
            if (cmd is OrderCommand)
            {
                mUndoStack.Clear();
            }
            // Raised after every executed command, even when the stack did not change, with null
            // event arguments.
            if (UndoStackChanged != null)
            {
                UndoStackChanged(this, null);
            }
        }

        /// <summary>
        /// Reverses the most recent undoable command; e.g. after removing A and then B, the first
        /// Undo restores B. An empty stack makes this a no-op, and Undo does not raise
        /// UndoStackChanged.
        /// </summary>
        internal void Undo()
        {
            if (mUndoStack.Count > 0)
            {
                UndoableCommand cmd = (UndoableCommand)mUndoStack.Pop();
                cmd.Undo();
            }
        }
    }
}
