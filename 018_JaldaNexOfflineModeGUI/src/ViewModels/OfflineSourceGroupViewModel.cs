/*
 * Groups the rows of several offline sources under one parent row. The constructor adds each given
 * row in turn, and Add links the row back to the group through its ParentId, which is how a child
 * row finds its group's title. The group's title and active state are not stored. They are derived
 * from the children on each read, and setting the active state pushes the value down to every
 * child.
 */
using System.Collections.Generic;
using System.Linq;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// A group row over the view models of the files that belong to one split measurement.
    /// </summary>
    internal class OfflineSourceGroupViewModel : AggregatedOfflineSourceViewModel, IOfflineSourceGroupViewModel
    {
        /// <summary>
        /// The children list is built by its field initializer before this body runs, so Add can be
        /// called here. An empty sequence gives a group with no children.
        /// </summary>
        public OfflineSourceGroupViewModel(IEnumerable<IOfflineSourceViewModel> viewModels)
        {
            foreach (IOfflineSourceViewModel viewModel in viewModels)
            {
                Add(viewModel);
            }
        }

        public IEnumerable<IOfflineSourceViewModel> Children
        {
            get { return mChildren; }
        }

        public override string FileTitle
        {
            get
            {
                // Takes the first child's GroupId, falling back to that child's FileTitle. A group
                // with no children shows an empty title.
                IOfflineSourceViewModel first = mChildren.FirstOrDefault();
                return first != null ? first.GroupId ?? first.FileTitle : string.Empty;
            }
            set { }
        }

        /// <summary>
        /// A group is active when all of its files are; null when they differ. Setting it sets
        /// every file.
        /// </summary>
        public override bool? IsActive
        {
            get
            {
                // Distinct collapses the children's states. For example, true, true leaves one
                // state and returns true, while true, false leaves two and returns null. No
                // children leaves none and also returns null.
                List<bool?> states = mChildren.Select(child => child.IsActive).Distinct().ToList();
                return states.Count == 1 ? states[0] : null;
            }
            set
            {
                foreach (IOfflineSourceViewModel child in mChildren)
                {
                    child.IsActive = value;
                }
                // Raised once, after every child has been set, so a listener reading the getter
                // sees the combined state.
                NotifyPropertyChanged("IsActive");
            }
        }

        /// <summary>
        /// There is no duplicate check, so adding a row twice lists it twice.
        /// </summary>
        public void Add(IOfflineSourceViewModel viewModel)
        {
            mChildren.Add(viewModel);
            viewModel.ParentId = this;
        }

        public bool Remove(IOfflineSourceViewModel viewModel)
        {
            // List.Remove drops only the first occurrence and reports whether it found one. A row
            // that is not a child is left untouched, ParentId included.
            if (!mChildren.Remove(viewModel))
            {
                return false;
            }

            viewModel.ParentId = null;
            return true;
        }

        private readonly List<IOfflineSourceViewModel> mChildren = new List<IOfflineSourceViewModel>();
    }
}
