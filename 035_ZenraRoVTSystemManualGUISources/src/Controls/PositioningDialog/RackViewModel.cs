/*
 * Keeps the model behind a rack positioning view: a row of racks, each holding slots, and the
 * modules placed in those slots. Every slot is held both in its rack's Slots list and in one flat
 * list ordered rack by rack. Moves, pushes and remapping all work by index in that flat list.
 * SetRackInfo loads a layout from a VTRackInfoProvider, the editing methods change it, and
 * GetCurrentRackInfo builds a new provider from the result. Adding or removing a rack recomputes
 * slot positions, and modules that no longer fit are only counted, not placed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Interfaces;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Controls.PositioningDialog
{
    public class RackViewModel
    {
        public int ContentWidth { get; private set; }
        public int NumberOfRacks { get { return mRacks.Count; } }
        /// <summary>
        /// Counts the modules that found no slot at the last remap. They stay in the module lists
        /// but sit in no slot, and a later AddRack tries again to place them.
        /// </summary>
        public int NumberOfUnassignedModules { get; private set; }
        public List<PositioningRack> Racks { get { return mRacks; } }
        public List<PositioningSlot> Slots { get { return mSlots; } }

        /// <summary>
        /// These are the layout offsets used by RecalculateRackAndSlotPositions.
        /// </summary>
        private const int LeftMargin = 10;
        private const int TopMargin = 24;
        private const int RackDist = 20;

        /// <summary>
        /// The two module lists hold the full module set. Slots only reference these objects, so a
        /// module that has no slot still exists here.
        /// </summary>
        private readonly List<PositioningModule> mCustomModules;
        private readonly List<PositioningRack> mRacks;
        private readonly List<PositioningModule> mRealModules;
        /// <summary>
        /// Holds every slot of every rack in rack order, as the same objects the racks keep in
        /// their own Slots lists.
        /// </summary>
        private readonly List<PositioningSlot> mSlots;

        public RackViewModel()
        {
            mSlots = new List<PositioningSlot>();
            mRacks = new List<PositioningRack>();

            mRealModules = new List<PositioningModule>();
            mCustomModules = new List<PositioningModule>();
        }

        public void AddRack(int numSlots)
        {
            var rack = new PositioningRack();
            mRacks.Add(rack);

            for (int i = 0; i < numSlots; i++)
            {
                // Slots start at the origin; RecalculateRackAndSlotPositions gives them their real
                // positions right after the loop.
                var slot = new PositioningSlot(new Point(0, 0));
                rack.Slots.Add(slot);
                mSlots.Add(slot);
            }

            RecalculateRackAndSlotPositions();

            // A new rack may give room to modules that were left over. Remapping with null lays
            // out all modules again from the first slot, real ones first and then custom ones, and
            // drops the current placement.
            if (NumberOfUnassignedModules > 0)
                RecreateMapping(null);
        }

        /// <summary>
        /// Counts the empty slots strictly past startIndex in the given direction, leaving out the
        /// start slot. It walks the flat list, so the count crosses rack borders.
        /// </summary>
        private int CountFreeSlots(int startIndex, bool directionRight)
        {
            int count = 0;

            if (directionRight)
            {
                for (int i = startIndex + 1; i < mSlots.Count; i++)
                {
                    if (mSlots[i].Module == null)
                        count++;
                }
            }
            else
            {
                for (int i = startIndex - 1; i >= 0; i--)
                {
                    if (mSlots[i].Module == null)
                        count++;
                }
            }

            return count;
        }

        public void Draw(IGraphics g, PositioningSlot draggedSlot)
        {
            for (int i = 0; i < mRacks.Count; i++)
                mRacks[i].Draw(g, i);

            foreach (var ps in mSlots)
                ps.Draw(g, ps == draggedSlot);
        }

        public PositioningRack FindRackAtPos(Point pos)
        {
            // Bounds are inclusive on every side, and the first rack that matches is returned.
            return mRacks.FirstOrDefault(r => (pos.X >= r.Pos.X) && (pos.X <= r.Pos.X + r.Width) && (pos.Y >= r.Pos.Y) && (pos.Y <= r.Pos.Y + r.Height));
        }

        public PositioningSlot FindSlotAtPos(Point pos)
        {
            return mSlots.FirstOrDefault(s => (pos.X >= s.Pos.X) && (pos.X <= s.Pos.X + PositioningSlot.Width) && (pos.Y >= s.Pos.Y) && (pos.Y <= s.Pos.Y + PositioningSlot.Height));
        }

        /// <summary>
        /// Builds the provider from rack sizes, the two name lists and a position map. The map keys
        /// run 0, 1, 2 and so on, over the real modules first and then the custom ones, in the same
        /// order as the name lists. Each key maps to a (rack, slot) pair, and a module that sits in
        /// no slot reports (0, 0).
        /// </summary>
        public VTRackInfoProvider GetCurrentRackInfo()
        {
            var originalPosPerCustomModule = new Dictionary<int, Tuple<int, int>>();

            //Rack Info
            var sizes = mRacks.Select(rack => rack.NumSlots).ToList();

            //Module Names
            var moduleNames = mRealModules.Select(mod => mod.Name).ToList();
            var specialModuleNames = mCustomModules.Select(mod => mod.Name).ToList();

            int runningIndex = 0;
            //Module Positions
            foreach (var mod in mRealModules)
            {
                int rackIndex, slotIndex;
                GetRackAndSlotIndexOfModule(mod, out rackIndex, out slotIndex);
                originalPosPerCustomModule.Add(runningIndex, new Tuple<int, int>(rackIndex, slotIndex));
                ++runningIndex;
            }

            foreach (var mod in mCustomModules)
            {
                int rackIndex, slotIndex;
                GetRackAndSlotIndexOfModule(mod, out rackIndex, out slotIndex);
                originalPosPerCustomModule.Add(runningIndex, new Tuple<int, int>(rackIndex, slotIndex));
                ++runningIndex;
            }

            return new VTRackInfoProvider(sizes, specialModuleNames, moduleNames, originalPosPerCustomModule);
        }

        public PositioningSlot GetFreeSlot()
        {
            // Returns the first empty slot in flat order, or null if every slot is taken.
            return mSlots.FirstOrDefault(t => t.Module == null);
        }

        /// <summary>
        /// Searches by reference through all racks. If the module is not found, both outputs stay
        /// 0.
        /// </summary>
        private void GetRackAndSlotIndexOfModule(PositioningModule module, out int rackIndex, out int slotIndex)
        {
            rackIndex = slotIndex = 0;

            for (int i = 0; i < mRacks.Count; i++)
            {
                for (int j = 0; j < mRacks[i].NumSlots; j++)
                {
                    if (mRacks[i].Slots[j].Module == module)
                    {
                        rackIndex = i;
                        slotIndex = j;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing for a null slot or one that is already occupied.
        /// </summary>
        public void InsertCustomModule(PositioningSlot slot, string name)
        {
            if (slot != null && slot.Module == null)
            {
                var module = new PositioningModule(ModuleType.Custom, name);
                mCustomModules.Add(module);
                slot.Module = module;
            }
        }

        /// <summary>
        /// src must hold a module. A swap is used when a custom module is involved or dst is empty;
        /// only a real module dropped onto a real module pushes. The push starts at src, not dst:
        /// with [A,B,C,_] pushed right it gives [_,A,B,C]. The method returns false and changes
        /// nothing when no empty slot lies beyond src in that direction.
        /// </summary>
        public bool MoveModule(PositioningSlot src, PositioningSlot dst, bool directionRight)
        {
            if (src.Module.Type == ModuleType.Custom || dst.Module == null || dst.Module.Type == ModuleType.Custom)
            {
                SwapModules(src, dst);
                return true;
            }

            int srcIndex = mSlots.IndexOf(src);
            // One empty slot ahead is enough to make the push chain end inside the list.
            if (CountFreeSlots(srcIndex, directionRight) < 1)
                return false;

            PushModules(srcIndex, directionRight);
            return true;
        }

        /// <summary>
        /// Each step carries the moving module one slot on and picks up the module it displaces,
        /// stopping at the first empty slot. The start slot is emptied last.
        /// </summary>
        private void PushModules(int startIndex, bool directionRight)
        {
            int index = startIndex;

            PositioningModule m;
            for (var mod = mSlots[index].Module; mod != null; mod = m)
            {
                if (directionRight)
                    index++;
                else
                    index--;

                m = mSlots[index].Module;
                mSlots[index].Module = mod;
            }

            mSlots[startIndex].Module = null;
        }

        /// <summary>
        /// Racks sit side by side at the top margin with RackDist between them, and slots are
        /// packed from each rack's left edge, PositioningSlot.Width apart. With two racks 100 wide,
        /// rack 0 sits at x=10 and rack 1 at x=130; posX ends at 250, so ContentWidth is 260.
        /// </summary>
        private void RecalculateRackAndSlotPositions()
        {
            int posX = LeftMargin;

            foreach (var rack in mRacks)
            {
                rack.Pos = new Point(posX, TopMargin);
                int slotPosX = posX;

                for (int j = 0; j < rack.NumSlots; j++)
                {
                    rack.Slots[j].Pos = new Point(slotPosX, TopMargin);
                    slotPosX += PositioningSlot.Width;
                }

                posX += rack.Width + RackDist;
            }

            ContentWidth = posX + LeftMargin;
        }

        /// <summary>
        /// Rebuilds what each slot holds. Given a mapping (one module per flat slot index, null for
        /// an empty slot), it keeps each module's index where it can. Without one, it fills slots
        /// from the start, real modules then custom ones. Modules past the last slot are left
        /// unplaced and counted, and the passed list is changed in place.
        /// </summary>
        private void RecreateMapping(List<PositioningModule> oldMapping)
        {
            // With no slots nothing can be placed, so every module counts as unassigned.
            if (mSlots.Count == 0)
            {
                NumberOfUnassignedModules = mRealModules.Count + mCustomModules.Count;
                return;
            }

            foreach (var slot in mSlots)
                slot.Module = null;

            if (oldMapping != null && oldMapping.Any())
            {
                // Cut tail NULLS:
                while (oldMapping.Any() && (oldMapping[oldMapping.Count - 1] == null))
                    oldMapping.RemoveAt(oldMapping.Count - 1);

                // Every module fits into a slot:
                if (oldMapping.Count <= mSlots.Count)
                {
                    // Gaps are kept here: module i goes back into slot i.
                    for (int i = 0; i < oldMapping.Count; i++)
                        mSlots[i].Module = oldMapping[i];

                    this.NumberOfUnassignedModules = 0;
                    return;
                }

                // Remove unnecessary null-"padding" to avoid redundant deletion of premature old modules:
                for (int j = oldMapping.Count - mSlots.Count; (j > 0) && oldMapping.Contains(null); j--)
                    oldMapping.RemoveAt(oldMapping.LastIndexOf((PositioningModule)null));

                for (int i = 0; i < oldMapping.Count; i++)
                {
                    // MGUI will crash otherwise. :(
                    if (i >= mSlots.Count)
                    {
                        this.NumberOfUnassignedModules = oldMapping.Count - i;
                        break;
                    }

                    mSlots[i].Module = oldMapping[i];
                }
            }
            else
            {
                this.NumberOfUnassignedModules = 0;

                var modules = mRealModules.Concat(mCustomModules).ToList();
                for (int i = 0; i < modules.Count; i++)
                {
                    // ... MGUI will crash otherwise.
                    if (i >= mSlots.Count)
                    {
                        this.NumberOfUnassignedModules = modules.Count - i;
                        break;
                    }

                    mSlots[i].Module = modules[i];
                }
            }
        }

        public void RemoveCustomModule(PositioningSlot slot)
        {
            // slot must not be null. A real module is left where it is.
            if (slot.Module != null && slot.Module.Type == ModuleType.Custom)
            {
                mCustomModules.Remove(slot.Module);
                slot.Module = null;
            }
        }

        public void RemoveRack(PositioningRack rack)
        {
            // The mapping is taken before the slots are removed, so the removed rack's modules
            // keep their place in the sequence and later ones shift forward. With racks [A,B] and
            // [C,D], removing the first leaves A and B in the remaining rack and C and D
            // unassigned.
            var oldMapping = mSlots.Select(slot => slot.Module).ToList();

            foreach (var slot in rack.Slots)
                mSlots.Remove(slot);
            mRacks.Remove(rack);

            RecalculateRackAndSlotPositions();
            RecreateMapping(oldMapping);
        }

        public void SetRackInfo(VTRackInfoProvider rackInfo)
        {
            // Starts from empty and builds the racks, then puts each module from rackInfo into its
            // rack and position. Each module goes into the custom or real list according to its
            // type.
            mRealModules.Clear();
            mCustomModules.Clear();
            mSlots.Clear();
            mRacks.Clear();

            for (int i = 0; i < rackInfo.GetNumberOfRacks(); i++)
                AddRack(rackInfo.GetRackSize(i));

            for (int rack = 0; rack < rackInfo.GetNumberOfRacks(); rack++)
            {
                var singleRackInfo = rackInfo.GetRackInfoByIndex(rack);

                for (int pos = 0; pos < singleRackInfo.Size; pos++)
                {
                    var moduleInfo = singleRackInfo.GetModuleInfoAtPos(pos);

                    // Module could be null, because it might not be set. (See: TRG with 1 Board)
                    if (moduleInfo != null)
                    {
                        var positionModule = new PositioningModule(moduleInfo.Type, moduleInfo.Name);

                        if (moduleInfo.Type == ModuleType.Custom)
                            mCustomModules.Add(positionModule);
                        else
                            mRealModules.Add(positionModule);

                        mRacks[rack].Slots[pos].Module = positionModule;
                    }
                }
            }
        }

        /// <summary>
        /// Acts as a plain move when one of the two slots is empty.
        /// </summary>
        private static void SwapModules(PositioningSlot s1, PositioningSlot s2)
        {
            var tmp = s2.Module;
            s2.Module = s1.Module;
            s1.Module = tmp;
        }
    }
}
