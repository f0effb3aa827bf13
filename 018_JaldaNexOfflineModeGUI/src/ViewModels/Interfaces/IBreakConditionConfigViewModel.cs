/*
 * Edits break settings. Breaking at a time stamp uses a relative offset or an effective time, with
 * a nullable reference time; breaking on conditions uses user-defined conditions listed as view
 * models.
 */
using System;
using System.Collections.Generic;
using JaldaNex.OfflineMode.GUI.Models;
using Vector.WinFormsMvvm;
using ICommand = Vector.WinFormsMvvm.ICommand;

namespace JaldaNex.OfflineMode.GUI.ViewModels.Interfaces
{
    interface IBreakConditionConfigViewModel : IEditableViewModel
    {
        bool BreakOnTimeStamp { get; }

        bool IsBreakOnTimeStampPossible { get; }

        /// <summary>
        /// Both the offset and the effective time have setters, so either can be edited directly.
        /// </summary>
        TimeSpan BreakpointRelativeTimeOffset { get; set; }

        TimeSpan EffectiveBreakpointTime { get; set; }

        BreakpointHandlingMode BreakpointTimeMode { get; }

        DateTime? ReferenceTime { get; }

        bool IsWallClockTimeHandlingAllowed { get; }

        bool BreakOnCondition { get; }

        ICommand LetUserDefineConditionsCommand { get; }

        IList<IBreakConditionViewModel> BreakConditions { get; }
    }
}
