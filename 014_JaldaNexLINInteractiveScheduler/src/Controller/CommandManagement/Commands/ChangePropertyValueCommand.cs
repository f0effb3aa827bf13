using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.RuntimeCommands;

namespace JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Commands
{
    /// <summary>
    /// An <see cref="ICommand"/> object for changing the value of a property.
    /// </summary>
    class ChangePropertyValueCommand : InteractiveCommand<ChangePropertyValueCommandArgs>
    {
        #region Members
        /// <summary>
        /// Caches one closed generic SetPropertyValue method per runtime value type, so reflection
        /// builds it only once per type. Being concurrent lets commands running on different
        /// threads share it; if two threads race, TryAdd keeps the first entry and both still
        /// invoke an equivalent method.
        /// </summary>
        static readonly ConcurrentDictionary<Type, MethodInfo> sTypedSetters = new ConcurrentDictionary<Type, MethodInfo>();
        #endregion

        #region Properties
        /// <summary>
        /// Indicates if the command can be executed on the runtime kernel.
        /// </summary>
        public override bool CanExecuteOnRuntimeKernel
        {
            get { return true; }
        }

        /// <summary>
        /// Specifies the execution permissions required by <see cref="InteractiveCommand{TArgs}.CanExecute(TArgs)"/>.
        /// </summary>
        protected override ExecutionPermissions CommandExecutionPermissions
        {
            // The complement of the mask 0x12 requires every permission flag except the bits in
            // 0x12.
            get { return ~(ExecutionPermissions)0x12; }
        }

        /// <summary>
        /// Specifies the event triggers which should cause the <see cref="CanExecuteChanged"/> event to fire.
        /// </summary>
        protected override EventTriggers TriggerExecuteChangedOn
        {
            get { return EventTriggers.MeasurementRunStateChanged; }
        }
        #endregion

        #region Constructor
        ///<summary>
        /// A command for setting specific properties using interfaces from <see cref="IPropertyList"/>.
        ///</summary> 
        public ChangePropertyValueCommand(InteractiveCommandManager commandManager) : base(commandManager)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns a <see cref="Boolean"/> which specifies if the command can be executed.
        /// <seealso cref="CanExecuteChangedHandler"/>
        /// </summary>
        /// <param name="param">An ChangePropertyValueCommandArgs object which can contain command parameters.</param>
        public override bool CanExecute(ChangePropertyValueCommandArgs commandArgs)
        {
            return (commandArgs != null &&
                base.CanExecute(commandArgs) &&
                commandArgs.PropertyObject != null &&
                !string.IsNullOrWhiteSpace(commandArgs.PropertyName) &&
                !commandArgs.PropertyObject.IsPropertyReadOnly(commandArgs.PropertyName));
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="param">An ChangePropertyValueCommandArgs object which can contain command parameters.</param>
        public override void Execute(ChangePropertyValueCommandArgs commandArgs)
        {
            if (!CanExecute(commandArgs))
            {
                if (commandArgs != null)
                {
                    commandArgs.CommandExecutionSucceeded = false;
                }
                return;
            }
            // Taking the runtime data before and after the change lets a runtime update be sent
            // only when the change really altered what the running measurement sees.
            object oldPayload = GetRuntimeUpdateData(commandArgs);
            commandArgs.CommandExecutionSucceeded = SetPropertyValue(commandArgs);
            object newPayload = GetRuntimeUpdateData(commandArgs);
            // If nothing was produced, or the new data equals the old, no runtime command is
            // issued. Edits that leave the data unchanged, or that touch entries with no runtime
            // form, therefore stay local.
            if (commandArgs.CommandExecutionSucceeded && (newPayload != null && !newPayload.Equals(oldPayload)))
            {
                // GetRuntimeCommand reads the new data from Tag, so Tag must be set before
                // base.Execute.
                commandArgs.Tag = newPayload;
                base.Execute(commandArgs);
            }
        }

        /// <summary>
        /// Gets an <see cref="IRuntimeCommand"/> which indicates that a runtime update should be performed.
        /// </summary>
        /// <remarks>May return null if this command does not require a runtime update.</remarks>
        /// <param name="args">The command arguments used for determining the runtime command.</param>
        /// <seealso cref="IRuntimeCommand"/>
        public override IRuntimeCommand GetRuntimeCommand(ChangePropertyValueCommandArgs args)
        {
            // With no Tag, Execute did not call the base path for a change, so the base default is
            // returned.
            if (args == null || args.PropertyObject == null || args.Tag == null)
            {
                return base.GetRuntimeCommand(args);
            }
            // Payload data is checked before properties, in the same order GetRuntimeUpdateData
            // uses to produce it.
            IMessagePayload payload = args.Tag as IMessagePayload;
            if (payload != null)
            {
                return new UpdateInteractiveSchedulerEntryPayloadRuntimeCommand(args.PropertyObject.Parent as IPayloadProvider, payload);
            }
            IMessageProperties properties = args.Tag as IMessageProperties;
            if (properties != null)
            {
                return new UpdateInteractiveSchedulerEntryPropertiesRuntimeCommand(args.PropertyObject as IRuntimeConfigurationEntry, properties);
            }
            return base.GetRuntimeCommand(args);
        }
        #endregion

        #region Utility-Methods
        /// <summary>
        /// Returns the parent's payload when the parent provides one with an entry type other than
        /// None. Otherwise it returns the object's own runtime properties, and null when neither
        /// applies.
        /// </summary>
        private object GetRuntimeUpdateData(ChangePropertyValueCommandArgs commandArgs)
        {
            if (commandArgs == null || commandArgs.PropertyObject == null)
            {
                return null;
            }
            IPayloadProvider payload = commandArgs.PropertyObject.Parent as IPayloadProvider;
            if (payload != null && payload.EntryType != InteractiveSchedulerEntryType.Invalid)
            {
                return payload.GetPayload();
            }
            IRuntimeConfigurationEntry entry = commandArgs.PropertyObject as IRuntimeConfigurationEntry;
            if (entry != null && entry.EntryType != InteractiveSchedulerEntryType.Invalid)
            {
                return entry.GetRuntimeProperties();
            }
            return null;
        }

        private bool SetPropertyValue(ChangePropertyValueCommandArgs commandArgs)
        {
            // A null value has no runtime type to close the generic over, so object is used
            // instead.
            if (commandArgs.Value == null)
            {
                return commandArgs.PropertyObject.SetPropertyValue<object>(commandArgs.Value, commandArgs.PropertyName);
            }
            try
            {
                var argType = commandArgs.Value.GetType();
                MethodInfo setPropertyValueMethod = null;
                if (!sTypedSetters.TryGetValue(argType, out setPropertyValueMethod))
                {
                    // The generic method is closed over the value's actual type, so
                    // SetPropertyValue receives it as that type and not as object.
                    setPropertyValueMethod = typeof(IPropertyList).GetMethod("SetPropertyValue")
                                                                  .MakeGenericMethod(argType);
                    sTypedSetters.TryAdd(argType, setPropertyValueMethod);
                }
                return (bool)setPropertyValueMethod.Invoke(commandArgs.PropertyObject, new[] { commandArgs.Value, commandArgs.PropertyName });
            }
            catch
            {
                // Any failure during lookup or invocation, including an exception thrown by the
                // setter, is reported as an unsuccessful execution and is not rethrown.
                return false;
            }
        }
        #endregion
    }
}
