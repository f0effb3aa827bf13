/*
 * Declares a disposable validation service that runs validation to a chosen display depth, exposes
 * the result, two GUI validators and a result collector, and raises Validated.
 */
using System;
using Vector.ValidationFramework;

namespace JaldaNex.MappingDialog.Interfaces
{
    public interface IValidationService : IDisposable
    {
        event ValidatedEventHandler Validated;

        void Validate(ValidationDisplayDepth validationDisplayDepth, bool waitForResult = false);

        bool IsValid { get; }

        GUIValidator GUITreeValidator { get; }

        GUIValidator GUIGridValidator { get; }

        IMappingControlValidatorResultCollector ResultCollector { get; }
    }

    public delegate void ValidatedEventHandler(object sender, ValidatedEventArgs e);
}
