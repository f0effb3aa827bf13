using System;

using Vector.ValidationFramework;

using JaldaNex.A429.IG.Util;
using JaldaNex.A429.IG.View;
using JaldaNex.A429.IG.View.Presenters;

namespace JaldaNex.A429.IG.Controller
{
    /// <summary>
    /// The ModelValidator is responsible for ensuring the business rules  of the model are grueled
    /// at all, that means that the model can be connected to a controller object. When connecting 
    /// an interactive generator object with the model, at least the validators methods must be called with
    /// the goal to update all validation status'es that are important for the proper operation of the 
    /// controller.
    /// </summary>
    internal static class ModelValidator
    {
        /// <summary>
        /// Never assigned, so it keeps the uint default of 0 and every error set here uses that
        /// code.
        /// </summary>
        private static readonly uint FormatError;

        /// <summary>
        /// Validates the presenter PropertyNames.Signal;
        /// </summary>
        /// <param name="presenter">The presenter which should be validated</param>
        /// <param name="resultContainer">Gets the data validation results</param>
        /// <returns>True when the presenter is valid</returns>
        internal static bool ValidateSignalPresenter(SignalPresenter presenter, GUIValidator resultContainer)
        {
            bool isValid = true;

            // rawvalue check
            if (presenter.SignalInViewWrapper.SignalInView.IsValidRawValue(presenter.RawValue) == false)
            {
                // Every check is run even after one fails, so all invalid fields show their error
                // text at once.
                resultContainer.ResultCollector.SetErrorText(FormatError, presenter,
                        SignalPresenter.PropertyNames.RawValue, JaldaNex.A429.IG.Properties.Resources.ValidationInvalidRawValue);
                isValid = false;
            }

            // lower raw limit check, if rawStepSize is set by the user
            if (presenter.SignalInViewWrapper.SignalInView.IsValidRawStepSize(presenter.RawValueStepSize) == false)
            {
                resultContainer.ResultCollector.SetErrorText(FormatError, presenter,
                        SignalPresenter.PropertyNames.RawValueStepSize, JaldaNex.A429.IG.Properties.Resources.ValidationInvalidRawStepSize);
                isValid = false;
            }

            // Physical check:
            // check whether the physical value is within limits
            presenter.PhysicalValue.ShouldHighlight =
                         presenter.SignalInViewWrapper.SignalInView.IsPhysicalValueWithinLimits(presenter.PhysicalValue.Value) == false;


            // lower physical limit check, if phystepsize is set by the user
            if (presenter.SignalInViewWrapper.SignalInView.IsValidPhysicalStepSize(presenter.PhysicalStepSize) == false)
            {
                resultContainer.ResultCollector.SetErrorText(FormatError, presenter,
                        SignalPresenter.PropertyNames.PhysicalStepSize, JaldaNex.A429.IG.Properties.Resources.ValidationInvalidPhyStepSize);
                isValid = false;
            }

            presenter.AreValuesValid = isValid;
            return isValid;
        }

        /// <summary>
        /// Reports errors of the id value in the result container. Every id value is accepted.
        /// </summary>
        /// <param name="presenter">Is the presenter to check</param>
        /// <param name="resultContainer">Gets the pupulated with the error text</param>
        /// <param name="canID">The numeric value of the id</param>
        /// <returns>True, when the id is valid</returns>
        private static bool SetResultContainerErrorText(FramePresenter presenter, GUIValidator resultContainer, uint canID)
        {
            // Always returns true, so no ID value makes the frame presenter invalid.
            return true;
        }

        /// <summary>
        /// Validates the presenter
        /// </summary>
        /// <param name="presenter">The presenter which should be validated</param>
        /// <param name="typeChanged">When the framepresenters id numeric value has changed, causes a clamp to the maximum value</param>
        /// <param name="resultContainer">Gets the data validation results</param>
        /// <param name="maxChannelNumber">The maximum channel number</param>
        /// <returns>True when the presenter is valid</returns>
        internal static bool ValidateFramePresenter(FramePresenter presenter, bool typeChanged, GUIValidator resultContainer, uint maxChannelNumber)
        {
            bool isValid = true;

            // .Value is read without a check, so an ID that cannot be parsed as an octal label may
            // throw here instead of reporting an error.
            uint canId = CANUtilities.ParseLabelOctal(presenter.ID).Value;
            bool result = SetResultContainerErrorText(presenter, resultContainer, canId);
            isValid &= result;

            // Above the maximum, the channel settings are not looked up at all; only the usage
            // error is reported.
            if (presenter.Channel.ChannelNumber > maxChannelNumber)
            {
                resultContainer.ResultCollector.SetErrorText(FormatError, presenter,
                        FramePresenter.PropertyNames.Channel, JaldaNex.A429.IG.Properties.Resources.ValidationChannelUsage);
                isValid = false;
            }
            else
            {
                A429ChannelSettings settings = A429ChannelSettingsProvider.Instance.GetCurrentChannelSettings(presenter.Channel.ChannelNumber);
                // A channel without settings passes the activity and direction checks.
                if (settings != null)
                {
                    if (settings.ChannelActive == false)
                    {
                        resultContainer.ResultCollector.SetErrorText(FormatError, presenter,
                                FramePresenter.PropertyNames.Channel, Properties.Resources.ValidationChannelUsage);
                        isValid = false;
                    }


                    // Checked separately from the activity check, so an inactive receive channel
                    // reports both errors.
                    if (settings.TxChannel == false)
                    {
                        string errText = String.Format(Properties.Resources.ValidationWrongChannelDirection, "A429 " + presenter.Channel.ChannelNumber.ToString());
                        resultContainer.ResultCollector.SetErrorText(FormatError, presenter,
                                    FramePresenter.PropertyNames.Channel, errText);

                        isValid = false;
                    }
                }
            }
            presenter.ArePropertyValuesValid = isValid;

            return isValid;
        }

        /// <summary>
        /// Checks whether the id value is to high when the can extended flag is off.
        /// </summary>
        /// <param name="canID">The numeric value of the id</param>
        /// <returns>True, when the canid is in a valid range </returns>
        internal static bool ValidateCANID(uint canID)
        {
            // The limit is inclusive: an ID equal to MaxCanIdRegular is still valid.
            return canID <= CANUtilities.MaxCanIdRegular;
        }
    }
}
