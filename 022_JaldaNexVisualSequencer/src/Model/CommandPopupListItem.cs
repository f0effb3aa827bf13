/*
 * Represents a popup-list entry for a syntax command, carrying the command and its option
 * requirements. Filter marks the item filtered unless every requirement allows the given option
 * data. Items built from a command count as initialized and clone into new command items. The
 * text-only Empty item is uninitialized and clones through the base class.
 */
using System.Collections.Generic;
using Vector.PopupList.Data;
using JaldaNex.VisualSequencer.Syntax;

namespace JaldaNex.VisualSequencer.Model
{
    class CommandPopupListItem : PopupListItem
    {
        private CommandPopupListItem(string text) :
            base(text)
        {
            // An empty requirement list means Filter always leaves a text-only item unfiltered.
            mSyntaxOptionRequirements = new List<SyntaxOptionRequirement>().AsReadOnly();
            IsInitialized = false;
        }

        private CommandPopupListItem(CommandPopupListItem other) :
            base(other.mSyntaxCommand.Name, other.ImageIndex, other.IsInstantFilter, other.TokenCategory)
        {
            mSyntaxCommand = other.mSyntaxCommand;
            // The copy shares the same command and requirement list references as the source item.
            mSyntaxOptionRequirements = mSyntaxCommand != null ? mSyntaxCommand.SyntaxOptionRequirements : new List<SyntaxOptionRequirement>().AsReadOnly();
            IsInitialized = mSyntaxCommand != null;
        }

        public CommandPopupListItem(SyntaxCommand syntaxCommand) :
            base(syntaxCommand.Name, CommandImageList.GetImageIndex(syntaxCommand.BaseImage, EnumImageType.Normal))
        {
            mSyntaxCommand = syntaxCommand;
            mSyntaxOptionRequirements = mSyntaxCommand != null ? mSyntaxCommand.SyntaxOptionRequirements : new List<SyntaxOptionRequirement>().AsReadOnly();
            IsInitialized = mSyntaxCommand != null;
        }

        public override PopupListItem Clone()
        {
            // Uninitialized items have no command, and the copy constructor reads the command's
            // Name, so they must go through the base clone.
            if (IsInitialized)
                return new CommandPopupListItem(this);

            return base.Clone();
        }

        public void Filter(JaldaNex.VisualSequencer.Syntax.SyntaxOptionData syntaxOptionData)
        {
            bool isAllowed = true;
            foreach(var item in mSyntaxOptionRequirements)
            {
                // Every requirement is evaluated, with no early exit. For example, results true
                // then false give false, so the item becomes filtered. With no requirements, the
                // item is never filtered.
                isAllowed &= item.IsAllowed(syntaxOptionData);
            }
            IsFiltered = !isAllowed;
        }

        public static readonly CommandPopupListItem Empty = new CommandPopupListItem(string.Empty);

        public bool IsInitialized
        {
            get;
            private set;
        }

        private Syntax.SyntaxCommand mSyntaxCommand;
        private IList<Syntax.SyntaxOptionRequirement> mSyntaxOptionRequirements;
    }
}
