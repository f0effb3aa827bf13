using System;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Validators;
using Vector.ValidationFramework;

namespace JaldaNex.OfflineMode.GUI.Helpers.Mvvm
{
    /// <summary>
    /// Binds validators to controls.
    /// </summary>
    internal static class MvvmHelpers
    {
        /// <summary>
        /// Checks the value each time its owner reports it changed ("Name" + "Changed" event) and
        /// puts the result as a format error of the data object into the validator.
        /// </summary>
        /// <param name="control">The control that shows the value.</param>
        /// <param name="value">The value to check.</param>
        /// <param name="guiValidator">The validator that collects the results.</param>
        /// <param name="validator">Checks the value.</param>
        /// <param name="onValidated">Called with the error text (null when valid).</param>
        /// <param name="dataObject">The object the error belongs to.</param>
        /// <param name="propertyName">The name the error is kept under.</param>
        public static void BindValidatorToControl<T>(this Control control, Expression<Func<T>> value, GUIValidator guiValidator,
            IValueValidator<T> validator, Action<string> onValidated, object dataObject, string propertyName)
        {
            Func<T> getValue = value.Compile();
            Action validate = () =>
            {
                string errorText = validator.Validate(getValue());
                guiValidator.ResultCollector.SetErrorText((uint)ValidationErrorClass.FormatError, dataObject, propertyName, errorText);
                onValidated(errorText);
            };

            var member = value.Body as MemberExpression;
            object owner = member != null && member.Expression != null ? Expression.Lambda(member.Expression).Compile().DynamicInvoke() : null;
            EventInfo changedEvent = owner != null ? owner.GetType().GetEvent(member.Member.Name + "Changed") : null;
            if (changedEvent != null && changedEvent.EventHandlerType == typeof(EventHandler))
            {
                changedEvent.AddEventHandler(owner, new EventHandler((sender, e) => validate()));
            }

            control.Validated += (sender, e) => validate();
            validate();
        }
    }
}
