using System;
using System.Linq.Expressions;
using JaldaNex.MappingDialog.Interfaces;
using Vector.ValidationFramework;
using JaldaNex.MappingDialog.DataModel;

namespace JaldaNex.MappingDialog.Validation
{
    /// <summary>
    /// This class demuxes the validation result messages to the corresponding ValidationResultCollector of GridControl and TreeControl <see cref="IModelValidationResultCollector"/>
    /// </summary>
    public class MappingControlValidatorResultCollector : IMappingControlValidatorResultCollector, IModelValidationResultCollector
    {

        #region Constructors

        /// <summary>
        /// Constructor
        ///  </summary>
        ///  <param name="guiGridValidator"> Validator for the connection list</param>
        /// <param name="guiTreeValidator">Validator for the logical group tree</param>
        public MappingControlValidatorResultCollector (GUIValidator guiGridValidator, GUIValidator guiTreeValidator)
        {
            // Both validators must be non-null; every method dereferences them without a check, so
            // a null here only fails on the first use.
            GUIGridValidator = guiGridValidator;
            GUITreeValidator = guiTreeValidator;
        }

        /// <summary>
        /// Sets or gets the GUIValidator for the connection list
        /// </summary>
        private GUIValidator GUIGridValidator
        {
            get;
            set;
        }

        /// <summary>
        /// Sets or gets the GUIValidator for the logical group tree list
        /// </summary>
        private GUIValidator GUITreeValidator
        {
            get;
            set;
        }
        #endregion

        #region Attributes
        /// <summary>
        /// Starts as true, so a fresh collector marks rows and tree items until a caller switches
        /// to collecting text.
        /// </summary>
        private bool mShowAllErrors = true;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the property whether all errors should be shown
        /// ShowAllErrors = true: error is set at the rows or tree items
        /// ShowAllErrors = false: error text is collected in ComErrorMessages
        /// Setting this property clears ComErrorMessages.
        /// </summary>
        public bool ShowAllErrors
        {
            get
            {
                return mShowAllErrors;
            }
            set
            {
                // Switching mode in either direction discards any text collected so far, even when
                // the value does not change.
                mShowAllErrors = value;
                // This is an empty string, not null, so callers reading the messages right after a
                // mode switch get an empty value.
                ComErrorMessages = "";
            }
        }

        /// <summary>
        /// Collected error messages
        /// </summary>
        public string ComErrorMessages { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Checks the validation result <see cref="IModelValidationResultCollector.HasErrors(uint[])"/>
        /// </summary>
        /// <param name="errorClasses">Validation error classe <see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        /// </param>
        /// <returns>Reports whether there are errors of the specified validation error class or not</returns>
        public bool HasErrors(params uint[] errorClasses)
        {
            // Either list having an error of a requested class makes the whole dialog report
            // errors. The grid is asked first and the tree is only queried if the grid reports
            // none.
            return GUIGridValidator.ResultCollector.HasErrors(errorClasses) || GUITreeValidator.ResultCollector.HasErrors(errorClasses);
        }

        /// <summary>
        /// Resets all errors of the specified validation error class<see cref="IModelValidationResultCollector.ResetAllErrorsOfClass(uint)"/>
        /// </summary>
        /// <param name="validationErrorClass">The validation error class to reset <see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        /// </param>
        public void ResetAllErrorsOfClass(uint validationErrorClass)
        {
            // Reset always goes to both validators, because an error class can have entries in the
            // grid and in the tree at the same time.
            GUIGridValidator.ResultCollector.ResetAllErrorsOfClass(validationErrorClass);
            GUITreeValidator.ResultCollector.ResetAllErrorsOfClass(validationErrorClass);
        }

        /// <summary>
        /// Resets all errors of a specified validation group <see cref="IModelValidationResultCollector.ResetAllErrorsOfGroup"/>
        /// </summary>
        /// <param name="validationGroup">The validation group</param>
        public void ResetAllErrorsOfGroup(IValidationGroup validationGroup)
        {
            // The group is passed to both collectors unchanged; each one decides on its own
            // whether it holds results for it.
            GUIGridValidator.ResultCollector.ResetAllErrorsOfGroup(validationGroup);
            GUITreeValidator.ResultCollector.ResetAllErrorsOfGroup(validationGroup);
        }

        /// <summary>
        /// Resets all errors of a specified validation group and its descendant groups<see cref="IModelValidationResultCollector.ResetAllErrorsOfGroupAndDescendantGroups"/>
        /// </summary>
        /// <param name="validationGroup">The validation group</param>
        public void ResetAllErrorsOfGroupAndDescendantGroups(IValidationGroup validationGroup)
        {
            GUIGridValidator.ResultCollector.ResetAllErrorsOfGroupAndDescendantGroups(validationGroup);
            GUITreeValidator.ResultCollector.ResetAllErrorsOfGroupAndDescendantGroups(validationGroup);
        }

        /// <summary>
        /// Resets all model errors <see cref="IModelValidationResultCollector.ResetAllModelErrors"/>
        /// </summary>
        public void ResetAllModelErrors()
        {
            // Model errors are cleared in both views, so a new validation run starts from a clean
            // grid and a clean tree.
            GUIGridValidator.ResultCollector.ResetAllModelErrors();
            GUITreeValidator.ResultCollector.ResetAllModelErrors();
        }

        /// <summary>
        /// Sets a custom error text at a specified validation result depth <see cref="IModelValidationResultCollector.SetErrorText"/>
        /// </summary>
        /// <typeparam name="T">The type of the returned value</typeparam>
        /// <param name="validationErrorClass">The validation error class of the error <see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        /// </param>
        /// <param name="modelElementObject">The model element object of which the model element expression refers to a property of</param>
        /// <param name="modelElementExpression">A lambda expression referring to the property of the model element object which the error is related to</param>
        /// <param name="errorText">The custom error text</param>
        /// <param name="validationResultDepth">The validation result depth this error should set <see cref="ValidationResultDepth"/> </param>
        public void SetErrorText<T>(uint validationErrorClass, object modelElementObject, System.Linq.Expressions.Expression<Func<T>> modelElementExpression, string errorText, ValidationResultDepth validationResultDepth)
        {
            // Routing is by model type: group models go to the tree and mapping relations go to
            // the grid. IGroupModel is tested first, so an object that implements both ends up
            // only in the tree.
            if (modelElementObject is IGroupModel)
            {
                GUITreeValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementExpression, errorText, validationResultDepth);
            }
            else if (modelElementObject is MappingRelationModel)
            {
                // An object that is neither a group model nor a MappingRelationModel, including
                // null, is dropped without an error. An IMappingRelationModel that is not a
                // MappingRelationModel is dropped in the same way.
                GUIGridValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementExpression, errorText, validationResultDepth);
            }
        }

        /// <summary>
        /// Sets a custom error text at a specified validation result depth <see cref="IModelValidationResultCollector.SetErrorText"/>
        /// </summary>
        /// <param name="validationErrorClass">The validation error class of the error <see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        /// </param>
        /// <param name="modelElementObject">The model element object of which the model element property refers to</param>
        /// <param name="modelElementPropertyHandle">The model element property the error is related to</param>
        /// <param name="errorText">The custom error text</param>
        /// <param name="validationResultDepth">The validation result depth this error should set <see cref="ValidationResultDepth"/> </param>
        public void SetErrorText(uint validationErrorClass, object modelElementObject, string modelElementPropertyHandle, string errorText, ValidationResultDepth validationResultDepth)
        {
            // This follows the same routing rule as the expression overload, but identifies the
            // property by its name string.
            if (modelElementObject is IGroupModel)
            {
                GUITreeValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText, validationResultDepth);
            }
            else if (modelElementObject is MappingRelationModel)
            {
                GUIGridValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText, validationResultDepth);
            }
        }

        /// <summary>
        /// Sets a custom error text at a specified validation result depth <see cref="IModelValidationResultCollector.SetErrorText"/>
        /// </summary>
        /// <param name="validationErrorClass">The validation error class of the error <see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        /// </param>
        /// <param name="modelElementObject">The model element object of which the model element property refers to</param>
        /// <param name="modelElementPropertyHandle">The model element property handle the error is related to</param>
        /// <param name="errorText">The custom error text</param>
        /// <param name="validationResultDepth">The validation result depth this error should set <see cref="ValidationResultDepth"/> </param>
        public void SetErrorText(uint validationErrorClass, object modelElementObject, int modelElementPropertyHandle, string errorText, ValidationResultDepth validationResultDepth)
        {
            // This follows the same routing rule, but identifies the property by an integer
            // handle.
            if (modelElementObject is IGroupModel)
            {
                GUITreeValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText, validationResultDepth);
            }
            else if (modelElementObject is MappingRelationModel)
            {
                GUIGridValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText, validationResultDepth);
            }
        }

        /// <summary>
        /// Sets a custom error text at a default validation result depth <see cref="IModelValidationResultCollector.SetErrorText"/>
        /// </summary>
        /// <typeparam name="T">The type of the returned value</typeparam>
        /// <param name="validationErrorClass">The validation error class of the error<see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        ///  </param>
        /// <param name="modelElementObject">The model element object of which the model element expression refers to a property of</param>
        /// <param name="modelElementExpression">A lambda expression referring to the property of the model element object which the error is related to</param>
        /// <param name="errorText">The custom error text</param>
        public void SetErrorText<T>(uint validationErrorClass, object modelElementObject, System.Linq.Expressions.Expression<Func<T>> modelElementExpression, string errorText)
        {
            // Without an explicit depth, each collector applies its own default depth.
            if (modelElementObject is IGroupModel)
            {
                GUITreeValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementExpression, errorText);
            }
            else if (modelElementObject is MappingRelationModel)
            {
                GUIGridValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementExpression, errorText);
            }
        }

        /// <summary>
        /// Sets a custom error text at a default validation result depth <see cref="IModelValidationResultCollector.SetErrorText"/>
        /// </summary>
        /// <param name="validationErrorClass">The validation error class of the error <see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        /// </param>
        /// <param name="modelElementObject">The model element object of which the model element property refers to</param>
        /// <param name="modelElementPropertyHandle">The model element property the error is related to</param>
        /// <param name="errorText">The custom error text</param>
        public void SetErrorText(uint validationErrorClass, object modelElementObject, string modelElementPropertyHandle, string errorText)
        {
            // This follows the same type routing as the overloads above; unmatched objects are
            // ignored.
            if (modelElementObject is IGroupModel)
            {
                GUITreeValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText);
            }
            else if (modelElementObject is MappingRelationModel)
            {
                GUIGridValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText);
            }

        }


        /// <summary>
        /// Sets a custom error text at a default validation result depth <see cref="IModelValidationResultCollector.SetErrorText"/>
        /// </summary>
        /// <param name="validationErrorClass">The validation error class of the error <see cref="ValidationErrorClass"/>
        ///  <br>
        ///  *FormatError<br>
        ///  *GlobalModelError <br>
        ///  *LocalModelError <br>
        ///  *Warning <br>
        /// </param>
        /// <param name="modelElementObject">The model element object of which the model element property refers to</param>
        /// <param name="modelElementPropertyHandle">The model element property the error is related to</param>
        /// <param name="errorText">The custom error text</param>
        public void SetErrorText(uint validationErrorClass, object modelElementObject, int modelElementPropertyHandle, string errorText)
        {
            // This follows the same type routing as the overloads above; unmatched objects are
            // ignored.
            if (modelElementObject is IGroupModel)
            {
                GUITreeValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText);
            }
            else if (modelElementObject is MappingRelationModel)
            {
                GUIGridValidator.ResultCollector.SetErrorText(validationErrorClass, modelElementObject, modelElementPropertyHandle, errorText);
            }

        }
        #endregion
    }
}
