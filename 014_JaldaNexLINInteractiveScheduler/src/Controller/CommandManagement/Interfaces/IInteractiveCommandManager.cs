/*
 * Central contract that the view and controller use to reach every interactive scheduler command
 * and the runtime conditions around them. State flags and the runtime client index are read-only,
 * and each command is exposed as a typed IInteractiveCommand whose argument type fixes what
 * callers must pass. Add and remove commands come in matching pairs for networks, schedule tables
 * and slots, and each pair shares one InteractiveSchedulerEntryCommandArgs type.
 */
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces
{
	public interface IInteractiveCommandManager
	{
		#region Properties

		/// <summary>
		/// Read-only runtime conditions; the interface exposes no setter, so callers only observe
		/// them.
		/// </summary>
		bool IsBlockActivatedAndSelected { get; }
		
		bool IsCANoe { get; }

		bool IsMeasurementRunning { get; }

		bool IsReadOnly { get; }

		/// <summary>
		/// Unsigned index, so it can never be negative.
		/// </summary>
		uint RuntimeClientIndex { get; }

		#endregion

		#region Available Commands

		IInteractiveCommand<ShowHelpCommandArgs> ShowHelpCommand { get; }
		
		IInteractiveCommand<ChangePropertyValueCommandArgs> ChangePropertyValueCommand { get; }

		IInteractiveCommand<ChangeScheduleTableCommandArgs> ChangeScheduleTableCommand { get; }

		/// <summary>
		/// The add and remove commands for networks take the same argument type.
		/// </summary>
		IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<INetwork>> AddNetworkEntryCommand { get; }

		IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<INetwork>> RemoveNetworkEntryCommand { get; }

		IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<IScheduleTable>> AddScheduleTableEntryCommand { get; }

		IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<IScheduleTable>> RemoveScheduleTableEntryCommand { get; }

		IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<ISlot>> AddSlotEntryCommand { get; }

		IInteractiveCommand<InteractiveSchedulerEntryCommandArgs<ISlot>> RemoveSlotEntryCommand { get; }

		/// <summary>
		/// Toggle and change commands each carry their own argument type, so a wrong argument fails
		/// at compile time.
		/// </summary>
		IInteractiveCommand<ToggleCaplFilterCommandArgs> ToggleCaplFilterCommand { get; }

		IInteractiveCommand<ChangeSleepStateCommandArgs> ChangeSleepStateCommand { get; }

		IInteractiveCommand<ChangeSchedulerStateCommandArgs> ChangeSchedulerStateCommand { get; }

		IInteractiveCommand<ToggleMasterSimulationCommandArgs> ToggleMasterSimulationCommand { get; }

		IInteractiveCommand<ToggleMasterModeCommandArgs> ToggleMasterModeCommand { get; }

		#endregion
	}
}
