using System;
using System.ComponentModel;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.CommandArgs;
using JaldaNex.LIN.InteractiveScheduler.Controller.CommandManagement.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using JaldaNex.LIN.InteractiveScheduler.View.Settings;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.TypeConverters
{
    /// <summary>
    /// A <see cref="PropertyDescriptor"/> to allow an <see cref="IPropertyList"/> to overwrite
    /// the read-only state of its inner properties.
    /// </summary>
    /// <remarks>
    /// You may derive from this class for implementing custom behaviour.
    /// </remarks>
    internal class PropertyListPropertyDescriptor : PropertyDescriptor
    {
        /// <summary>
        /// The command that the system shall execute when a property was changed.
        /// </summary>
        private readonly IInteractiveCommand<ChangePropertyValueCommandArgs>
            mChangePropertyValueCommand;

        /// <summary>
        /// The <see cref="IPropertyList"/> which has the inner <see cref="PropertyDescriptor"/>.
        /// </summary>
        private readonly IPropertyList mPropertyList;

        /// <summary>
        /// The descriptor of the wrapped <see cref="PropertyDescriptor"/>.
        /// </summary>
        private readonly PropertyDescriptor mInnerDescriptor;

        /// <inheritdoc />
        public override Type ComponentType
        {
            get { return mInnerDescriptor.ComponentType; }
        }

        /// <inheritdoc />
        /// <remarks>The default <see cref="PropertyListPropertyDescriptor"/> always returns
        /// <c>true</c> for properties forwarding from an <see cref="IPropertyList"/> - therefor
        /// the <see cref="mPropertyList"/> is asked, whether the property is 'overwritable' to
        /// be 'none read-only' and also the command validation apply.</remarks>
        public override bool IsReadOnly
        {
            get
            {
                // With a command present, read-only means "cannot execute". The property list's
                // own IsPropertyReadOnly is then not consulted directly, only through the
                // command's validation. A null value is passed because only the property name
                // matters for this check.
                if (mChangePropertyValueCommand != null)
                {
                    return
                        !mChangePropertyValueCommand.CanExecute(
                            new ChangePropertyValueCommandArgs(mPropertyList, mInnerDescriptor.Name, null));
                }
                else
                {
                    return mPropertyList.IsPropertyReadOnly(mInnerDescriptor.Name);
                }
            }
        }

        /// <inheritdoc />
        public override Type PropertyType
        {
            get { return mInnerDescriptor.PropertyType; }
        }

        /// <summary>
        /// Initializes a new instance of <see cref="PropertyListPropertyDescriptor"/>.
        /// </summary>
        /// <param name="serviceProvider">A <see cref="IServiceProvider"/> to get the services
        /// required for command validation. If <paramref name="serviceProvider"/> or one
        /// required service is <c>null</c>, all inner <see cref="PropertyDescriptor"/>s will
        /// be able to execute all commands.</param>
        /// <param name="propertyList">The view model for which the properties are represented.
        /// </param>
        /// <param name="innerDescriptor">The <see cref="PropertyDescriptor"/> to wrap.</param>
        public PropertyListPropertyDescriptor(IServiceProvider serviceProvider,
            IPropertyList propertyList, PropertyDescriptor innerDescriptor)
            : base(innerDescriptor)
        {
            /* get the command manager from the service provider */
            var viewSettings = (serviceProvider != null
                ? serviceProvider.GetService(typeof(IViewSettings)) as IViewSettings
                : null);
            // The command is resolved once at construction. A command manager assigned to the view
            // settings later is not picked up by existing descriptors.
            mChangePropertyValueCommand = (viewSettings != null && viewSettings.CommandManager != null
                ? viewSettings.CommandManager.ChangePropertyValueCommand
                : null);

            mPropertyList = propertyList;
            mInnerDescriptor = innerDescriptor;
        }

        /// <inheritdoc />
        public override bool CanResetValue(object component)
        {
            // Resetting is never offered, so ResetValue below is never expected to run.
            return false;
        }

        /// <inheritdoc />
        public override object GetValue(object component)
        {
            return mInnerDescriptor.GetValue(component);
        }

        /// <inheritdoc />
        public override void ResetValue(object component)
        {
            /* default implementation: do nothing, just return */
        }

        /// <inheritdoc />
        public override void SetValue(object component, object value)
        {
            /* some parts of 'ExtendedPropertyGridView' utilize the CommandManager, others do not,
             * but just call SetValue. Thus it is not always clear whether the value was already
             * set or not. Abuse our firendlyness to the ChangePropertyValueCommand to avoid double
             * SetValue calls playing with the Undo and Redo states */
            if (mChangePropertyValueCommand == null)
            {
                /* use the default implementation */
                mInnerDescriptor.SetValue(component, value);
            }
            else
            {
                // The comparison uses Object.Equals, so values of equal content count as
                // unchanged. No command is executed then, which keeps a redundant SetValue call
                // from adding an undo step.
                var oldPropertyValue = GetValue(component);
                if (!System.Object.Equals(value, oldPropertyValue))
                {
                    mChangePropertyValueCommand.Execute(
                        new ChangePropertyValueCommandArgs(mPropertyList, mInnerDescriptor.Name, value));
                }
            }
        }

        /// <inheritdoc />
        public override bool ShouldSerializeValue(object component)
        {
            // Returning false keeps designer serialization from persisting these wrapped values.
            return false;
        }
    }
}
