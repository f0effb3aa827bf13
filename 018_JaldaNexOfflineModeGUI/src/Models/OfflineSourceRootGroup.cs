namespace JaldaNex.OfflineMode.GUI.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using JaldaNex.OfflineMode.GUI.Models.Interfaces;

    /// <summary>
    /// Source root group
    /// </summary>
    internal class OfflineSourceRootGroup : OfflineSourceGroup, IOfflineSourceRootGroup
    {
        /// <summary>
        /// The skip time up to first event 
        /// </summary>
        private bool mSkipTimeUpToFirstEvent;

        #region Constructors

        /// <summary>
        /// Construcor for offline source group instance
        /// </summary>
        /// <param name="offlineSources">Offline sources</param>
        /// <param name="id">Offline source group id</param>
        public OfflineSourceRootGroup(IEnumerable<IOfflineSource> offlineSources, string id = null)
            : base(offlineSources, id)
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets a value indicating whether to skip time up to first event or not
        /// </summary>
        public bool SkipTimeUpToFirstEvent
        {
            // The flag is copied into deep clones, so a new setting must also be added to the
            // clone initializer.
            get
            {
                return this.mSkipTimeUpToFirstEvent;
            }

            set
            {
                this.mSkipTimeUpToFirstEvent = value;
                // Raised on every set, even when the value is unchanged; the expression form keeps
                // the property name refactor-safe.
                this.NotifyPropertyChanged(() => this.SkipTimeUpToFirstEvent);
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Returns a deep clone of this object
        /// </summary>
        IOfflineSourceRootGroup IOfflineSourceRootGroup.DeepClone()
        {
            return ((IDeepCloneable<IOfflineSourceRootGroup>)this).DeepClone();
        }

        /// <summary>
        /// Returns a deep clone of this object
        /// </summary>
        IOfflineSourceRootGroup IDeepCloneable<IOfflineSourceRootGroup>.DeepClone()
        {
            // Every source must implement IDeepCloneable<IOfflineSource>, or this cast throws; the
            // clone gets its own list, so edits to it never reach this group.
            List<IOfflineSource> list = OfflineSources.Select(source => ((IDeepCloneable<IOfflineSource>)source).DeepClone()).ToList();

            // The id is reused, so the clone and the original compare as the same group by id.
            var clone = new OfflineSourceRootGroup(list, Id)
                        {
                            SkipTimeUpToFirstEvent = this.SkipTimeUpToFirstEvent
                        };

            // Runs after construction so the base can copy group state that the constructor does
            // not take.
            base.InitCloneGroupProperties(clone);

            return clone;
        }

        #endregion
    }
}
