/*
 * Keeps one process-wide map from each host panel to its registered relative paths, and notifies
 * those paths when the panel's file changes. Register and Unregister maintain the map, and
 * PathChanged calls PanelFileChanged on each path listed for the panel, all through the single
 * instance that Instance creates on first use.
 */
namespace JaldaNex.Panels.Common
{
    using System;
    using System.Collections.Generic;

    internal class PathService : IPathService
    {
        /// <summary>
        /// A panel key exists only while it has at least one path, because Unregister drops the key
        /// once its list empties.
        /// </summary>
        private static Dictionary<IHostPanel, List<RelativePath>> mPanelList = new Dictionary<IHostPanel, List<RelativePath>>();
        private static PathService mRelPathService;

        private PathService()
        {
        }

        public void Register(IHostPanel panel, RelativePath relativePath)
        {
            if ((panel != null) && (relativePath != null))
            {
                List<RelativePath> list;
                if (mPanelList.TryGetValue(panel, out list))
                {
                    // Duplicate paths for one panel are skipped, so PathChanged notifies each path
                    // once.
                    if ((list != null) && !list.Contains(relativePath))
                    {
                        list.Add(relativePath);
                    }
                }
                else
                {
                    list = new List<RelativePath>();
                    list.Add(relativePath);
                    mPanelList.Add(panel, list);
                }
            }
        }

        public void Unregister(IHostPanel panel, RelativePath relativePath)
        {
            if ((panel != null) && (relativePath != null))
            {
                List<RelativePath> list;
                if (mPanelList.TryGetValue(panel, out list))
                {
                    list.Remove(relativePath);
                }
                // If the panel was never registered, TryGetValue leaves list null, so nothing is
                // removed.
                if ((list != null) && (list.Count <= 0))
                {
                    mPanelList.Remove(panel);
                }
            }
        }

        public void PathChanged(IHostPanel panel)
        {
            List<RelativePath> list;
            if ((panel != null) && mPanelList.TryGetValue(panel, out list))
            {
                foreach (RelativePath path in list)
                {
                    path.PanelFileChanged();
                }
            }
        }

        public static PathService Instance()
        {
            if (mRelPathService == null)
            {
                mRelPathService = new PathService();
            }
            return mRelPathService;
        }
    }
}
