using System;
using System.Windows.Forms;
using JaldaNex.LIN.InteractiveScheduler.Properties;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;
using Vector.ValidationFramework;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Validation
{
    /// <summary>
    /// Provides support for validation from the Validation Framework (<see cref="GUIValidator"/>)
    /// reading its results for some <see cref="IValidationErrorProvider"/>, for instance an
    /// instance of <see cref="ValidationErrorDescriptorProvider"/>.
    /// <seealso cref="ValidationErrorClasses"/>
    /// </summary>
    /// <remarks>
    /// This class encapsulates the usage of <c>Vector.ValidationFramework</c>. An instance
    /// delegates calls to be validated to the <see cref="Validator"/> and the <see cref="Validator"/>
    /// delegates validation requests back to an attached <see cref="IValidationErrorProvider"/>
    /// and populates the results.
    /// </remarks>
    internal class EventTriggeredValidator : IDisposable
    {
        /// <summary>
        /// The currently attached <see cref="IValidationErrorProvider"/> (which is asked
        /// to execute validations).
        /// </summary>
        private IValidationErrorProvider mCurrentlyAttachedProvider;

        /// <summary>
        /// Stores whether an instance has been disposed already or not.
        /// </summary>
        private bool mDisposed;

        /// <summary>
        /// Gets the wrapped <see cref="Vector.ValidationFramework.GUIValidator"/> to
        /// get entire access to its API, if wanted. 
        /// </summary>
        public GUIValidator Validator { get; private set; }

        /// <summary>
        /// Initializes a new instance of <see cref="EventTriggeredValidator"/>.
        /// </summary>
        public EventTriggeredValidator()
        {
            // One ErrorProvider per icon is shared across the error classes that use it.
            // FormatError and ModelError both show the error icon.
            Validator = new Vector.ValidationFramework.GUIValidator();

            /* error icon */
            var errorProvider = new ErrorProvider
            {
                Icon = Resources.Error
            };
            Validator.General.RegisterErrorProviderForErrorClass(
                ValidationErrorClasses.FormatError, errorProvider);
            Validator.General.RegisterErrorProviderForErrorClass(
                ValidationErrorClasses.ModelError, errorProvider);

            /* warning icon */
            var warningProvider = new ErrorProvider
            {
                Icon = Resources.Warning
            };
            Validator.General.RegisterErrorProviderForErrorClass(
                ValidationErrorClasses.ModelWarning, warningProvider);

            /* information icon */
            var informationProvider = new ErrorProvider
            {
                Icon = Resources.Info
            };
            Validator.General.RegisterErrorProviderForErrorClass(
                ValidationErrorClasses.ModelInfo, informationProvider);
        }

        /// <summary>
        /// Attaches the validator to an error source. After an attach, all prior validation
        /// errors are reset and the validator shows all validation errors retrieved from the
        /// newly attached instance.
        /// </summary>
        /// <param name="provider">The information source to attach. If <c>null</c>, all
        /// validation errors will be cleared. Use <see cref="DetachValidationErrorProvider"/>
        /// for the cases when you intend to clear the validation errors (to express the
        /// intention by a distinct name).</param>
        public void AttachValidationErrorProvider(IValidationErrorProvider provider)
        {
            if (mDisposed)
            {
                // Attaching after Dispose is refused. This also covers
                // DetachValidationErrorProvider, which goes through this method.
                throw new ObjectDisposedException(this.ToString());
            }
            // The old provider is unsubscribed before the reference is replaced. Otherwise its
            // later events would still refresh the results from the new provider.
            if (mCurrentlyAttachedProvider != null)
            {
                mCurrentlyAttachedProvider.ValidationErrorsChanged
                    -= mCurrentlyAttachedProvider_ValidationErrorsChanged;
            }
            mCurrentlyAttachedProvider = provider;
            // Results are rebuilt before subscribing. An event raised during the rebuild therefore
            // cannot trigger a nested re-read.
            ReadModelErrorsFromAttachedProvider();
            if (mCurrentlyAttachedProvider != null)
            {
                mCurrentlyAttachedProvider.ValidationErrorsChanged +=
                    mCurrentlyAttachedProvider_ValidationErrorsChanged;
            }
        }

        /// <summary>
        /// Detaches the currently attached <see cref="IValidationErrorProvider"/> as the source
        /// for the validation errors reported by an instance of
        /// <see cref="EventTriggeredValidator"/>.
        /// </summary>
        public void DetachValidationErrorProvider()
        {
            AttachValidationErrorProvider(null); // pass null to clear the error provider
        }

        /// <inheritdoc />
        public void Dispose()
        {
            Dispose(true);
        }

        /// <inheritdoc cref="IDisposable" />
        /// <param name="disposing">A value indicating whether the funciton shall also dispose
        /// other objects.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only the explicit Dispose path detaches. There is no finalizer, so the false branch
            // is a no-op. A second Dispose returns early.
            if (mDisposed || !disposing)
            {
                return;
            }
            DetachValidationErrorProvider();
            // The flag is set after detaching, because the detach goes through
            // AttachValidationErrorProvider, which throws once mDisposed is true.
            mDisposed = true;
        }

        /// <summary>
        /// Will create all model errors in the wrapped <see cref="GUIValidator"/> based on
        /// the error provided by the <see cref="mCurrentlyAttachedProvider"/>.
        /// </summary>
        private void ReadModelErrorsFromAttachedProvider()
        {
            /* reset all validation errors */
            Validator.ResultCollector.ResetAllModelErrors();

            // Model errors are always cleared first, so a null provider or one without errors
            // leaves no stale icons. FormatError results are not part of this reset.
            if ((mCurrentlyAttachedProvider == null) || !mCurrentlyAttachedProvider.HasValidationErrors())
            {
                return;
            }

            /* read from the provider and put in wrapped ResultCollector */
            var validationErrors = mCurrentlyAttachedProvider.GetValidationErrors();
            // Each outer key is a target control and each inner key is a sub-item. Each sub-item
            // carries one message with its severity.
            foreach (var validationErrorsForTarget in validationErrors)
            {
                foreach (var subItemToMessage in validationErrorsForTarget.Value)
                {
                    uint validationErrorClass;
                    switch (subItemToMessage.Value.Severity)
                    {
                        case ErrorSeverity.Info:
                            validationErrorClass = ValidationErrorClasses.ModelInfo;
                            break;
                        case ErrorSeverity.Warning:
                            validationErrorClass = ValidationErrorClasses.ModelWarning;
                            break;
                        case ErrorSeverity.Error:
                            validationErrorClass = ValidationErrorClasses.ModelError;
                            break;
                        // Any unknown severity is shown as an error, never hidden.
                        default:
                            validationErrorClass = ValidationErrorClasses.ModelError;
                            break;
                    }

                    // One text is set per target, sub-item and class. A later message for the same
                    // combination may replace an earlier one, depending on the collector.
                    Validator.ResultCollector.SetErrorText(validationErrorClass,
                        validationErrorsForTarget.Key,
                        subItemToMessage.Key, subItemToMessage.Value.Message);
                }
            }
        }

        /// <summary>
        /// To be called when the attached <see cref="IValidationErrorProvider" /> reports a
        /// <see cref="IValidationErrorProvider.ValidationErrorsChanged"/> event. All errors are
        /// recollected.
        /// </summary>
        /// <param name="sender">Ignored.</param>
        /// <param name="e">Ignored.</param>
        private void mCurrentlyAttachedProvider_ValidationErrorsChanged(object sender, EventArgs e)
        {
            ReadModelErrorsFromAttachedProvider();
        }
    }

    /// <summary>
    /// Provides some \b static convenience properties for the error classes supported by
    /// this package.
    /// </summary>
    /// <remarks>
    /// To add support for a new class for validation errors, the <see cref="EventTriggeredValidator"/>
    /// class must receive a new initializaiton in its constructor to provide its nature, text
    /// and an icon to use in the error provider.
    /// </remarks>
    public static class ValidationErrorClasses
    {
        /// <summary>
        /// Provides the error class for user-exectuatble formatting command.
        /// </summary>
        /// <value>The error class for software user-executable formatting error to report.</value>
        /// <remarks>
        /// Syntax errors, wrong value types, missing required fields: these are all errors
        /// reported as a \b Syntax \b Error in the DBC. Signals and messages may require particular
        /// formats: this is why the \b reset \b format button is also mapped to this error class.
        /// </remarks>
        public static uint FormatError
        {
            // These numbers must stay distinct and must match the registrations in the
            // EventTriggeredValidator constructor. Each must also match the severity mapping in
            // ReadModelErrorsFromAttachedProvider.
            get { return 0u; }
        }

        /// <summary>
        /// Provides the error class for model info To be reported by the platform user, represents
        /// the lowest severity class for model errors and warnings. Utilize this class also for
        /// additional information to present.
        /// </summary>
        public static uint ModelInfo
        {
            get { return 1u; }
        }

        /// <summary>
        /// Provides the error class for model warnings. Utilize this class e.g. for DBC value
        /// table errors, which are reported in the DBC with a final severity of \b warning. DBC
        /// value tables in CANalyzer/CANoe have severities warnings, too.
        /// </summary>
        public static uint ModelWarning
        {
            get { return 2u; }
        }

        /// <summary>
        /// Provides the error class for model errors. Utilize this class for errors which are
        /// reported to the DBC as a class that would prevent its use (all \b static \b errors)
        /// plus also \b dynamic errors (e.g. relations missing, named frames or environment
        /// variables not defined)
        /// </summary>
        public static uint ModelError
        {
            get { return 3u; }
        }
    }
}
