/*
 * Shows and edits the break settings of an offline configuration: a break at a time stamp, either
 * relative or absolute, and a break on a user-defined condition tree. The constructor loads the
 * stored model state through the property setters, and several of these write straight back into
 * the shared IOfflineConfigDataModel. It then reacts to the model's time range mode, its merge
 * mode and the root source's measurement start. Those handlers turn the time-stamp break off
 * outside the entire range and later restore the backed-up choice, and they decide whether
 * absolute wall-clock times are allowed. The condition tree from IBreakConditionService is
 * flattened into BreakConditions at start and after each confirmed edit dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using JaldaNex.OfflineMode.GUI.Helpers;
using JaldaNex.OfflineMode.GUI.Models;
using JaldaNex.OfflineMode.GUI.Models.Interfaces;
using JaldaNex.OfflineMode.GUI.Services.Interfaces;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.ViewModels
{
    /// <summary>
    /// Implements IChangeAware only through HasChanges, which becomes true after a confirmed
    /// condition dialog and is never reset in this class.
    /// </summary>
    internal class BreakConditionConfigViewModel: ViewModelBase, IBreakConditionConfigViewModel, IEditableViewModel, IChangeAware
    {
        #region Member

        /// <summary>
        /// Most setters write into this model at once, so no separate apply step copies the UI
        /// state back.
        /// </summary>
        private readonly IOfflineConfigDataModel mOfflineConfigDataModel;
        /// <summary>
        /// Time mode and time-stamp flag saved while the time range is the entire range, restored
        /// by HandleTimeRangeChanged when it becomes the entire range again.
        /// </summary>
        private BreakpointHandlingMode mBreakpointTimeModeBackup;
        private bool mBreakOnTimeStampBackup;

        private readonly IBreakConditionService mBreakConditionService;
        /// <summary>
        /// Taken from the model's RootGroup once in the constructor; measurement start and last
        /// time stamp are read from this reference.
        /// </summary>
        private readonly IOfflineSource mRootSource;
        #endregion

        #region Constructors

        public BreakConditionConfigViewModel(IOfflineConfigDataModel offlineConfigDataModel, IBreakConditionService breakConditionService)
        {
            if (offlineConfigDataModel == null)
            {
                throw new ArgumentNullException(Helpers.GeneralUtil.GetMemberName(() => offlineConfigDataModel));
            }
            if (breakConditionService == null)
            {
                throw new ArgumentNullException(Helpers.GeneralUtil.GetMemberName(() => breakConditionService));
            }
            mOfflineConfigDataModel = offlineConfigDataModel;
            mRootSource = offlineConfigDataModel.RootGroup;
            mBreakConditionService = breakConditionService;
            try
            {
                //Im folgenden wird sofort der internalisierte/gespeicherte Zustand als Startup-Zustand in die GUI hereingesetzt
                InitializeWithModel();
                // Set only after initialization succeeded, so the command's CanExecute stays false
                // while the model state is being loaded.
                IsEditable = true;
            }
            catch (InvalidOperationException e)
            {
                // Callers see an argument error carrying the same message; the original exception
                // is not attached as inner exception.
                throw new ArgumentException(e.Message);
            }    
        }

        #endregion

        #region Public Properties

        public bool IsEditable
        {
            get
            {
                return mIsEditable;
            }
            set
            {
                if (value == mIsEditable)
                {
                    return;
                }

                mIsEditable = value;
                NotifyPropertyChanged(() => IsEditable);
            }
        }

        public IList<IBreakConditionViewModel> BreakConditions
        {
            // Created on first read as a BindingList, so bound lists see the Clear and Add calls
            // of UpdateConditionListViaTree.
            get { return mBreakConditions ?? (mBreakConditions = new BindingList<IBreakConditionViewModel>()); }
            set
            {
                // Reference comparison: a different list with equal content still replaces the
                // field and raises a notification.
                if (ReferenceEquals(value, mBreakConditions))
                {
                    return;
                }

                mBreakConditions = value;
                NotifyPropertyChanged(() => BreakConditions);
            }
        }

        public bool IsBreakOnTimeStampPossible
        {
            get
            {
                return mIsBreakOnTimeStampPossible;
            }
            set
            {
                if (value == mIsBreakOnTimeStampPossible)
                {
                    return;
                }

                mIsBreakOnTimeStampPossible = value;
                NotifyPropertyChanged(() => IsBreakOnTimeStampPossible);
            }
        }

        public bool BreakOnTimeStamp
        {
            get { return mBreakOnTimeStamp; }
            set
            {
                if (value == mBreakOnTimeStamp)
                {
                    return;
                }
                mBreakOnTimeStamp = value;

                // Turning the break off stores NoBreak in the model, while mBreakpointTimeMode
                // keeps the chosen mode so turning it on again restores it.
                if (!value)
                {
                    mOfflineConfigDataModel.BreakpointOffsetMode = BreakpointHandlingMode.NoBreak;
                }
                else
                {
                    mOfflineConfigDataModel.BreakpointOffsetMode = mBreakpointTimeMode;
                }
                NotifyPropertyChanged(() => BreakOnTimeStamp);
            }
        }

        public bool BreakOnCondition
        {
            // No backing field; the model is the only storage of this flag.
            get { return mOfflineConfigDataModel.BreakOnCondition; }
            set
            {
                if (value == mOfflineConfigDataModel.BreakOnCondition)
                {
                    return;
                }
                mOfflineConfigDataModel.BreakOnCondition = value;
                NotifyPropertyChanged(() => BreakOnCondition);
            }
        }

        public BreakpointHandlingMode BreakpointTimeMode
        {
            get { return mBreakpointTimeMode; }
            set
            {
                if (value == mBreakpointTimeMode)
                {
                    return;
                }
                // NoBreak is rejected here, so this setter never stores NoBreak; off is expressed
                // by BreakOnTimeStamp instead.
                if (value == BreakpointHandlingMode.NoBreak)
                {
                    return;
                }
                mBreakpointTimeMode = value;

                // The model gets the new mode only while the time-stamp break is active; otherwise
                // it keeps NoBreak.
                if (BreakOnTimeStamp)
                {
                    mOfflineConfigDataModel.BreakpointOffsetMode = mBreakpointTimeMode;
                }
                NotifyPropertyChanged(() => BreakpointTimeMode);
                // EffectiveBreakpointTime depends on the mode, so its binding is refreshed too.
                NotifyPropertyChanged(() => EffectiveBreakpointTime);
            }
        }

        public TimeSpan BreakpointRelativeTimeOffset
        {
            get
            {
                return mBreakpointRelativeTimeOffset;
            }
            set
            {
                if (value == mBreakpointRelativeTimeOffset)
                {
                    return;
                }
                mBreakpointRelativeTimeOffset = value;
                mOfflineConfigDataModel.BreakpointOffset = mBreakpointRelativeTimeOffset;
                NotifyPropertyChanged(()=> BreakpointRelativeTimeOffset);
            }
        }

        public DateTime? ReferenceTime
        {
            // A null backing value, including the one set by HandleEarliestMeasurementTimeChanged,
            // is replaced by a fixed default on the next read, so this getter never returns null.
            get { return mReferenceTime ?? (mReferenceTime = new DateTime(2010,1,1) ); }

            set
            {
                //Equals Makro ist nicht beweissicher für Nullables
                if (value == mReferenceTime)
                {
                    return;
                }
                mReferenceTime = value;
                NotifyPropertyChanged(()=>ReferenceTime);
                
            }
        }

        public TimeSpan EffectiveBreakpointTime
        {
            get
            {
                // Absolute mode adds the offset to the reference time in ticks; e.g. reference R
                // ticks and offset 2 s give R + 20,000,000 ticks, while relative mode returns the
                // offset alone.
                if (BreakpointTimeMode == BreakpointHandlingMode.BreakAbsolute)
                {
                    if (ReferenceTime != null)
                    {
                        //Tickanzahl vom ReferenzCAlender plus Tickanzahl vom aktuell eingestellten relativen Zeitstempel (als TimeSpan)
                        return new TimeSpan(ReferenceTime.Value.Ticks + BreakpointRelativeTimeOffset.Ticks);
                    }

                }
                return BreakpointRelativeTimeOffset;
            }
            set
            {
                //Absolutmodus && ReferenceCalendar vorhanden
                if (BreakpointTimeMode == BreakpointHandlingMode.BreakAbsolute && ReferenceTime != null)
                {
                    // Converts an absolute value back into an offset from the reference time; e.g.
                    // value R + 30,000,000 ticks gives an offset of 3 s.
                    var differenceTimeSpan = new TimeSpan(value.Ticks - ReferenceTime.Value.Ticks);
                    if (differenceTimeSpan == mBreakpointRelativeTimeOffset) //Value entspricht dem aktuell definierten offset
                    {
                        return;
                    }

                    //Legt in den Fällen, wo ein relativer Zeitstempel anders verarbeitet wird (Speziallfälle) entsprechende Markierungen an
                    if (mRootSource.MeasurementStart == null)
                    {
                        // Without a measurement start any difference is accepted, including
                        // negative ones.
                        BreakpointRelativeTimeOffset = differenceTimeSpan;
                    }
                    else if (value.Ticks == ReferenceTime.Value.Ticks)
                    {
                        // A value equal to the reference gives an offset of zero.
                        BreakpointRelativeTimeOffset = differenceTimeSpan;
                    }
                    else if (value.Ticks > ReferenceTime.Value.Ticks)
                    {
                        // A later value is accepted only up to the root source's last time stamp
                        // when one is known; e.g. reference 1000, last 1200, value 1500 is
                        // dropped. Values before the reference are dropped as well.
                        if (mRootSource.LastTimeStamp == null || value.Ticks <= mRootSource.LastTimeStamp.Value)
                        {
                            BreakpointRelativeTimeOffset = differenceTimeSpan;
                        }
                    }
                }
                else
                {
                    if (value == mBreakpointRelativeTimeOffset)
                    {
                        return;
                    }
                    // Relative mode stores the value itself as offset, which also writes it to the
                    // model.
                    BreakpointRelativeTimeOffset = value;
                }
                // Raised even when the value was dropped, so the view reads back the unchanged
                // effective time and discards the rejected entry.
                NotifyPropertyChanged(() => EffectiveBreakpointTime);
            }
        }

        public bool IsWallClockTimeHandlingAllowed
        {
            get
            {
                return mIsWallClockTimeHandlingAllowed;
            }
            set
            {
                if (value == mIsWallClockTimeHandlingAllowed)
                {
                    return;
                }
                mIsWallClockTimeHandlingAllowed = value;
                NotifyPropertyChanged(()=>IsWallClockTimeHandlingAllowed);
                
            }
        }

        public bool HasChanges
        {
            get { return mHasChanges; }
            private set
            {
                // Notifies on every assignment, even when the value is unchanged.
                mHasChanges = value;
                NotifyPropertyChanged(()=> HasChanges);
            }
        }

        public ICommand LetUserDefineConditionsCommand
        {
            // Created once on first read and reused; enabled only while editable and condition
            // breaking is on.
            get { return mLetUserDefineConditionsCommand ?? (mLetUserDefineConditionsCommand = new RelayCommand(p=> LetUserDefineConditions(), CanLetUserDefineConditions)); }
        }

        private bool CanLetUserDefineConditions(object parameter)
        {
            return IsEditable && BreakOnCondition;
        }

        private void LetUserDefineConditions()
        {
            // Returns true only when the dialog was confirmed; on cancel the list and HasChanges
            // stay as they are.
            var retValueFromDialog = mBreakConditionService.LetUserDefineConditionTree();
            if (retValueFromDialog) //Free Form Dialog wurde OK-quitiert
            {
                //Nach dem OK muss auf jeden Fall sichergestellt sein, dass vom Treelib ein aktueller BreakConditionTree zur Verfügung steht
                //Anschließend Update der UI-Liste realisieren
                var currentBreakConditionTree = mBreakConditionService.GetCurrentConditionTree();
                // The tree is fetched again after confirmation so the list shows the state the
                // dialog left in the service.
                UpdateConditionListViaTree(currentBreakConditionTree);
                HasChanges = true;
                
            }
        }

        #endregion

        #region Private Methods

        private void InitializeWithModel()
        {
            var currentBreakConditionTree = mBreakConditionService.GetCurrentConditionTree();
            UpdateConditionListViaTree(currentBreakConditionTree);

            // A stored NoBreak becomes relative mode with the break off, so the mode selector
            // shows a valid choice. BreakOnTimeStamp is still false here, so no setter writes the
            // model in this branch.
            if (mOfflineConfigDataModel.BreakpointOffsetMode == BreakpointHandlingMode.NoBreak)
            {
                BreakpointTimeMode = BreakpointHandlingMode.BreakRelative;
                BreakOnTimeStamp = false;
            }
            else
            {
                // The mode must be set before BreakOnTimeStamp: turning the break on copies
                // mBreakpointTimeMode into the model, which would otherwise still hold the
                // previous mode.
                BreakpointTimeMode = mOfflineConfigDataModel.BreakpointOffsetMode;
                BreakOnTimeStamp = true;
            }
            // Goes through the setter, so the offset read from the model is written back to it
            // unchanged.
            BreakpointRelativeTimeOffset = mOfflineConfigDataModel.BreakpointOffset;
            BreakOnCondition = mOfflineConfigDataModel.BreakOnCondition;

            InitializeDynamicPropertiesHandling();
        }

        private void InitializeDynamicPropertiesHandling()
        {
            if (mOfflineConfigDataModel == null)
            {
                return;
            }

            // Equal Names -> Equal Calendar, ergo fester Wert, welcher nicht von der Liste der Quellen abhängt
            // Der zweite spezielle Wert ist für einen Quellenwert, der von den geladenen Quellen abhängt
            if (PropertyChangedHelper.TrySubscribe(() => mRootSource.MeasurementStart, HandleEarliestMeasurementTimeChanged))
            {
                //Wartet er nicht auf eine Änderung des in Betracht gezogenen Wertes, sondern zieht direkt beim Start eine Aktualisierung (in diesem Fall der beiden abhängigen Values)
                HandleEarliestMeasurementTimeChanged();
            }

            // After each successful subscription the handler runs once, so the derived values
            // match the current state without waiting for a change.
            if (PropertyChangedHelper.TrySubscribe(() => mOfflineConfigDataModel.OfflineSourceMergeMode, HandleMergeModeChanged))
            {
                HandleMergeModeChanged();
            }

            // Backups are seeded first because in the entire range the handler restores from them;
            // unseeded, it would restore the field defaults and turn the time-stamp break off.
            if (PropertyChangedHelper.TrySubscribe(() => mOfflineConfigDataModel.TimeRangeMode, HandleTimeRangeChanged))
            {
                //Die Werte müssen zu Beginn in den Backup Cache gezogen werden, damit man diese ggf. nächste mögliche kurze Zeit später ausgeben kann
                mBreakpointTimeModeBackup = BreakpointTimeMode;
                mBreakOnTimeStampBackup = BreakOnTimeStamp;

                HandleTimeRangeChanged();
            }
        }

        private void HandleMergeModeChanged()
        {
            HandleEarliestMeasurementTimeChanged();
        }

        private void HandleTimeRangeChanged()
        {
            // Outside the entire range a time-stamp break is not offered and the model is set to
            // NoBreak.
            if (mOfflineConfigDataModel.TimeRangeMode != TimeRangeMode.EntireRange)
            {
                // Backed up only while still possible, so a second change between non-entire
                // ranges does not overwrite the user's choice with the forced-off values.
                if (IsBreakOnTimeStampPossible)
                {
                    mBreakOnTimeStampBackup = BreakOnTimeStamp;
                    mBreakpointTimeModeBackup = BreakpointTimeMode;
                }
                IsBreakOnTimeStampPossible = false;

                //Diese Aktion pusht diese Änderung sofort weiter
                BreakOnTimeStamp = false;
                // Rejected by the BreakpointTimeMode setter, so the last real mode stays in
                // mBreakpointTimeMode.
                BreakpointTimeMode = BreakpointHandlingMode.NoBreak;
            }
            else
            {
                IsBreakOnTimeStampPossible = true;
                // Restoring the flag first writes the current mode to the model when it was on;
                // the mode restore that follows updates the model again if it differs.
                BreakOnTimeStamp = mBreakOnTimeStampBackup;
                BreakpointTimeMode = mBreakpointTimeModeBackup;
            }
        }

        private void HandleEarliestMeasurementTimeChanged()
        {
            // Absolute times need a known measurement start and sources merged by time stamp.
            IsWallClockTimeHandlingAllowed = mRootSource.MeasurementStart != null && mOfflineConfigDataModel.OfflineSourceMergeMode == OfflineSourceMergeMode.MergeByTimeStamp;
                
            // The measurement start is a tick count turned into the reference time; otherwise the
            // reference is cleared.
            ReferenceTime = IsWallClockTimeHandlingAllowed && mRootSource.MeasurementStart != null ? new DateTime(mRootSource.MeasurementStart.Value) : new Nullable<DateTime>();
        }

        private void UpdateConditionListViaTree(IBreakCondition conditionTree)
        {
            // The list is rebuilt in full each time; the root comes first.
            BreakConditions.Clear();
            BreakConditions.Add(new BreakConditionViewModel(conditionTree));
            
            if (conditionTree.Children != null && conditionTree.Children.Count > 0)
            {
                AddSubConditions(conditionTree);
            }
        }

        private void AddSubConditions(IBreakCondition conditionTree)
        {
            if (conditionTree.Children == null)
            {
                return;
            }

            // Depth-first, each node before its children; e.g. root with A (child A1) and B gives
            // root, A, A1, B.
            foreach (var subCondition in conditionTree.Children)
            {
                BreakConditions.Add(new BreakConditionViewModel(subCondition));
                AddSubConditions(subCondition);
            }
        }


        #endregion

        #region Member
        private System.Collections.Generic.IList<IBreakConditionViewModel> mBreakConditions;

        private bool mIsEditable;

        private bool mIsBreakOnTimeStampPossible;
        private bool mBreakOnTimeStamp;
        private BreakpointHandlingMode mBreakpointTimeMode;
        private TimeSpan mBreakpointRelativeTimeOffset;
        private DateTime? mReferenceTime;
        private bool mIsWallClockTimeHandlingAllowed;

        private bool mHasChanges;

        private ICommand mLetUserDefineConditionsCommand;
        #endregion
    }
}
