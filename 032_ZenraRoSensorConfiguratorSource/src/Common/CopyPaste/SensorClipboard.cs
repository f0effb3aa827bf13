using System.Collections.Generic;
using System.Linq;



namespace ZenraRo.SensorConfigurator.Source.Common.CopyPaste
{
    /// <summary>
    /// S3X-specific logic for the internal clipboard
    /// </summary>
    internal class SensorClipboard : SingletonBase<SensorClipboard>
    {
        /// <summary>
        /// Clipboard settings. Should only be constructed by the singleton instance
        /// </summary>
        private SensorClipboard()
        {
            Contents = new List<ICopyable>();
        }

        /// <summary>
        /// Items currently in the clipboard
        /// </summary>
        public List<ICopyable> Contents { get; private set; }

        /// <summary>
        /// Something is stored in the clipboard.
        /// </summary>
        public bool HasContent { get; private set; }

        /// <summary>
        /// Items can be targets from Cut, Copy and Paste
        /// </summary>
        /// <param name="sources">Items to validate</param>
        public static bool CanCopy(IEnumerable<object> sources)
        {
            // Materialised once so the sequence is not enumerated twice for the checks below. Null
            // passes through as null and is caught by the check that follows.
            var objects = sources as object[] ?? sources?.ToArray();
            if (sources == null || !objects.Any())
            {
                return false;
            }

            var first_type = objects.First().GetType();
            // Mixed runtime types are refused, even if all of them are ICopyable.
            return objects.All(s => s is ICopyable && s.GetType() == first_type);
        }

        /// <summary>
        /// Validate targets for insert
        /// </summary>
        /// <param name="targets">Targets to check</param>
        public bool CanPaste(IEnumerable<object> targets)
        {
            if (targets == null || !targets.Any() || !HasContent)
            {
                return false;
            }

            // Only the first clipboard item is checked against each target, and every target must
            // accept it.
            return targets.All(s => s is IPasteTarget && (s as IPasteTarget).CanPaste(Contents.First()));
        }

        /// <summary>
        /// Clear the clipboard to free memory and not paste old stuff
        /// </summary>
        public void Clear()
        {
            HasContent = false;
            Contents.Clear();
        }

        /// <summary>
        /// Cut/copy item/s.
        /// </summary>
        /// <param name="sources">Item/s to copy</param>
        public void Copy(IEnumerable<object> sources)
        {
            if (!CanCopy(sources))
            {
                return;
            }

            // A copy replaces the previous contents instead of adding to them.
            Clear();
            HasContent = true;
            foreach (var item in sources)
            {
                // Stores copies, so later edits of the source objects do not reach the clipboard.
                Contents.Add((item as ICopyable).Copy() as ICopyable);
            }
        }

        /// <summary>
        /// Paste copied item/s into target
        /// </summary>
        /// <param name="targets">Target to paste to</param>
        public object Paste(IEnumerable<object> targets)
        {
            if (!CanPaste(targets))
            {
                return null;
            }

            object inserted_item = null;
            foreach (var target in targets)
            {
                foreach (var item in Contents)
                {
                    // Each target gets its own fresh copy of every item, so pasting twice never
                    // shares an instance. The last inserted copy is returned.
                    inserted_item = item.Copy();
                    (target as IPasteTarget).Paste(inserted_item, null);
                }
            }

            return inserted_item;
        }
    }
}
