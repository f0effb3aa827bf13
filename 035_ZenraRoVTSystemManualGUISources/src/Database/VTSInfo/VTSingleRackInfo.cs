/*
 * Holds one rack's module infos indexed by slot, with null for empty slots. It reports the
 * occupied-slot count and a one-based display name.
 */
using System.Collections.ObjectModel;
using System.Linq;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo
{
    public class VTSingleRackInfo : IVTInfo
    {
        private readonly VTModuleInfo[] mModuleInfos;

        public VTSingleRackInfo(int index, int size, VTModuleInfo[] moduleInfos)
        {
            Index = index;
            Size = size;
            mModuleInfos = moduleInfos;
        }

        /// <summary>
        /// Positions outside 0..Size-1 return null instead of indexing the array.
        /// </summary>
        public VTModuleInfo GetModuleInfoAtPos(int pos)
        {
            if (pos < 0 || pos > Size-1)
            {
                return null;
            }
            return mModuleInfos[pos];
        }

        /// <summary>
        /// Counts occupied slots only, skipping null entries.
        /// </summary>
        public int GetNumberOfModules()
        {
            return mModuleInfos.Count(t => t != null);
        }

        public int Index { get; set; }

        public int Size { get; set; }

        public ReadOnlyCollection<VTValueInfo> Values { get { return null; } }

        /// <summary>
        /// Index is zero-based, while the displayed number is one-based.
        /// </summary>
        public string Name { get { return "Rack " + (Index + 1); } }

    }
}
