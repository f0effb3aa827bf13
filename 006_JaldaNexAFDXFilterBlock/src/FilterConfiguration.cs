/*
 * Holds one filter block's settings: the global enable switch, the operation mode and the list of
 * conditions, and pushes them to the block's hook. Any change to the condition list raises
 * ListChanged, whose handler calls SetupFilterEvents to re-apply the enable switch and each
 * condition's filter event. The public constructor sets OperationMode through its setter, so the
 * filter block and its hook must exist at that point. Serialization writes the conditions under
 * indexed keys plus a count, and for formats before 4.6 it leaves out FlagsCondition entries.
 * Dispose disposes each condition and drops the list and the back reference.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Security;
using System.Security.Permissions;
using System.Runtime.Serialization;
using JaldaNex.Serialization;

namespace JaldaNex.AFDX.FilterBlock;

/// <summary>
/// FilterConfiguration holds all informations of a FilterBlock.
/// </summary>
[Serializable]
[Versionable(1, 0, 2)]
public class FilterConfiguration : ISerializable, IDisposable
{
    #region Private Fields

    private bool mFilterEnabled = true; // global filter switch TRUE= filter enabled.
    private FilterBlock mFilterBlock;
    private OperationMode mOperationMode;
    /// <summary>
    /// A BindingList, so adding, removing or resetting items raises ListChanged.
    /// </summary>
    private BindingList<BaseCondition> mFilterConditions;
    #endregion
    #region Constructor

    public FilterConfiguration(FilterBlock filterBlock)
    {
        mFilterBlock = filterBlock; // backpointer
        // default decides if packet that is not filtered is dropped or passed
        OperationMode = OperationMode.PassFilter;
        mFilterConditions = new BindingList<BaseCondition>();
        mFilterConditions.ListChanged += new ListChangedEventHandler(OnConditionListChanged);
    }
    #endregion

    #region Protected Constructor
    protected FilterConfiguration(SerializationInfo info, StreamingContext context)
    {
        mFilterBlock = (FilterBlock)info.GetValue("FilterBlock", typeof(FilterBlock));
        // Fields are assigned directly, bypassing the setters, so the hook is not touched while
        // deserializing.
        mOperationMode = (OperationMode)info.GetValue("Mode", typeof(int));
        mFilterEnabled = (bool)info.GetValue("Enabled", typeof(bool));
        mFilterConditions = new BindingList<BaseCondition>();
        int count = info.GetInt32("ConditionCount");
        for (int i = 0; i < count; i++)
        {
            // Null entries are skipped. Conditions are added before the handler is attached, so
            // loading does not call SetupFilterEvents.
            BaseCondition cond = (BaseCondition)info.GetValue("Condition_" + i.ToString(), typeof(BaseCondition));
            if (cond != null)
            {
                mFilterConditions.Add(cond);
            }
        }
        mFilterConditions.ListChanged += new ListChangedEventHandler(OnConditionListChanged);
    }
    #endregion

    #region Public Properties
    public bool FilterEnabled
    {
        get { return mFilterEnabled; }
        set
        {
            mFilterEnabled = value;
            this.FilterBlock.Hook.BlockEnabled = mFilterEnabled;
        }
    }

    public OperationMode OperationMode
    {
        set
        {
            mOperationMode = value;
            // PassFilter sets BlockUnconfigured to true; every other mode sets it to false.
            this.FilterBlock.Hook.BlockUnconfigured = mOperationMode == JaldaNex.AFDX.FilterBlock.OperationMode.PassFilter;
            mFilterBlock.SetConfigurationDirty();
        }
        get
        {
            return mOperationMode;
        }
    }

    public Boolean HookActivated
    {
        get
        {
            return this.FilterBlock.Hook.Activated;
        }
        set
        {
            this.FilterBlock.Hook.Activated = value;
        }
    }

    internal FilterBlock FilterBlock
    {
        set
        {
            mFilterBlock = value;
        }
        get
        {
            return mFilterBlock;
        }
    }

    internal BindingList<BaseCondition> FilterConditions
    {
        get { return mFilterConditions; }
    }
    #endregion

    #region Public Methods

    public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
    {
        // context.Context must hold a SerializationVersion, or the cast throws.
        SerializationVersion version = (SerializationVersion)context.Context;
        info.AddValue("FilterBlock", mFilterBlock);
        info.AddValue("Mode", (int)mOperationMode);
        info.AddValue("Enabled", mFilterEnabled);
        // Formats before 4.6 save only the conditions that are not FlagsCondition entries, because
        // those are left out there.
        if (version.IsGreaterOrEqualTo(4, 6, 0))
        {
            info.AddValue("ConditionCount", FilterConditions.Count);
        }
        else
        {
            // The count matches the entries written below, so the reader's loop finds every key.
            // For example, [A, FlagsCondition, B] saved as 4.5 gives a count of 2 with keys
            // Condition_0 = A and Condition_1 = B.
            info.AddValue("ConditionCount", Enumerable.Count(FilterConditions, c => !(c is FlagsCondition)));
        }
        int i = 0;
        // is46 is true for versions below 4.6, the same split used for the count above.
        bool is46 = version.Major < 4 || (version.Major == 4 && version.Minor < 6);
        foreach (BaseCondition condition in FilterConditions)
        {
            if (!is46 || !(condition is FlagsCondition))
            {
                info.AddValue("Condition_" + i.ToString(), condition);
                // i counts only the entries written, keeping the keys contiguous.
                i += 1;
            }
        }
    }

    /// <summary>
    /// Method for setup all FiltCondition events.
    /// </summary>
    public void SetupFilterEvents()
    {
        IAFDXFilterBlockHook hook = this.FilterBlock.Hook;

        // Without a hook, neither the switch nor any condition is applied.
        if (hook != null)
        {
            hook.BlockEnabled = this.FilterEnabled;

            // Update / Add all conditions
            foreach (BaseCondition filtCond1 in FilterConditions)
            {
                // Null entries in the list are skipped.
                if (filtCond1 != null)
                    filtCond1.SetupFilterEvent();
            }
        }
    }

    public void Dispose()
    {
        // Cleanup base conditions.
        foreach (BaseCondition condition in FilterConditions)
        {
            if (condition != null)
            {
                condition.Dispose();
            }
        }
        // Clear raises ListChanged, which calls SetupFilterEvents once more, so the filter block
        // must still be set here and is nulled only afterwards.
        mFilterConditions.Clear();
        mFilterConditions = null;

        mFilterBlock = null;
    }
    #endregion

    #region Private Methods
    private void OnConditionListChanged(object sender, ListChangedEventArgs args)
    {
        // Every kind of list change re-applies all conditions, not just the one affected.
        this.SetupFilterEvents();
    }
    #endregion
}
