/*
 * Checks the start-value rows for duplicates and reports them as validation errors. Validate makes
 * one pass over the model's rows. It fills mGroupDictionary with active group names,
 * mSymbolsDictionary with the first row per symbol key and mConfigValueObjects with distinct
 * configured value objects. When a repeat is found, the row and its earlier match are flagged. A
 * second step checks whether rows of one system variable array include the complete array
 * alongside other rows of it. The collections are cleared at the end, and errors go to the result
 * collector or, in COM mode, to the model's ErrorMessages.
 */
using System;
using System.Collections.Generic;

using JaldaNex.StartValues.Helpers;
using JaldaNex.StartValues.Presenter;
using Vector.ValidationFramework;

namespace JaldaNex.StartValues.Model
{
    #region ModelValidator
    internal class ModelValidator
    {
        #region Members

        private StartValuesModel mModel;
        /// <summary>
        /// Distinct configured value objects seen so far in one Validate pass, compared with
        /// Equals.
        /// </summary>
        private List<IConfiguredValueObject> mConfigValueObjects = new List<IConfiguredValueObject>();
        /// <summary>
        /// First active group row per name; a later row with the same name is reported together
        /// with it.
        /// </summary>
        private Dictionary<string, StartValuePresenter> mGroupDictionary = new Dictionary<string, StartValuePresenter>();
        /// <summary>
        /// First row per SymbolTypeAndNameKey; used to find the earlier row of a duplicate and as
        /// input to the array check.
        /// </summary>
        private Dictionary<string, StartValuePresenter> mSymbolsDictionary = new Dictionary<string, StartValuePresenter>();

        #endregion

        #region Initialize

        /// <summary>
        /// Initializes a new instance of the ModelValidator class.
        /// </summary>
        /// <param name="model">The StartValuesModel.</param>
        public ModelValidator(StartValuesModel model)
        {
            mModel = model;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// This method performs the full validation of all rows.
        /// It checks for duplicate signals and groups.
        /// </summary>
        /// <param name="resultCollector"></param>
        /// <returns>Returns whether the validation was successful or not.</returns>
        internal bool Validate(IModelValidationResultCollector resultCollector)
        {
            bool isValid = true;

            // Only active groups, and active symbols whose parent group is active, take part;
            // other rows neither cause nor receive duplicate errors here.
            foreach (StartValuePresenter tmpPresenter in mModel.StartValues)
            {
                if (tmpPresenter.IsGroup && tmpPresenter.Active)
                {
                    CheckDuplicateGroups(resultCollector, ref isValid, tmpPresenter);
                }
                else if (tmpPresenter.Active && tmpPresenter.Parent != null && tmpPresenter.Parent.Active)
                {
                    // The key is recorded before the value-object check, so rows without a value
                    // object still appear in the dictionary.
                    string signalKey = SymbolTypeAndNameKey(tmpPresenter);
                    if (!mSymbolsDictionary.ContainsKey(signalKey))
                    {
                        mSymbolsDictionary.Add(signalKey, tmpPresenter);
                    }
                    if ((tmpPresenter.StartValue != null) && (tmpPresenter.StartValue.ConfiguredValueObject != null))
                    {
                        CheckDuplicateSymbols(resultCollector, ref isValid, tmpPresenter);
                    }
                }
            }
            CheckDuplicateArraySymbols(resultCollector, ref isValid, mSymbolsDictionary);

            // Clearing here makes each Validate call start with empty collections.
            mConfigValueObjects.Clear();
            mGroupDictionary.Clear();
            mSymbolsDictionary.Clear();

            return isValid;
        }

        private string SymbolTypeAndNameKey(StartValuePresenter presenter)
        {
            string key = "";
            if (presenter != null && presenter.SymbolSelectionItem != null)
            {
                // The key is the type text, an underscore and the full name; SOME/IP signals also
                // append their ID. Rows without a selection item all get the empty key, so only
                // the first of them is recorded.
                key = presenter.TypeToolTip + "_" + presenter.SymbolSelectionItem.FullName;
                if (presenter.SymbolSelectionItem.ItemType == SymbolItemType.itySignal_SomeIp_ServiceSignal)
                {
                    key += presenter.SymbolSelectionItem.ID.ToString();
                }
            }
            return key;
        }

        private void CheckDuplicateSymbols(IModelValidationResultCollector resultCollector, ref bool isValid, StartValuePresenter tmpPresenter)
        {
            IConfiguredValueObject tmpConfigValueObj = tmpPresenter.StartValue.ConfiguredValueObject;
            // A linear search with Equals, so a pass over n symbol rows makes up to n(n-1)/2
            // comparisons.
            if (!AlreadyExists(tmpConfigValueObj))
            {
                mConfigValueObjects.Add(tmpConfigValueObj);
            }
            else
            {
                string signalKey = SymbolTypeAndNameKey(tmpPresenter);

                // Set error label for the icon on the name cell
                StartValuePresenter firstPresenter = mSymbolsDictionary[signalKey];
                // The earlier row is found through the current row's key. Both rows are marked,
                // but only the current one has its start value disabled.
                SetErrorText(resultCollector, ValidationErrorClass.GlobalModelError, firstPresenter,
                                    StartValuesModel.Handle_ConfiguredValueObject, Properties.Resources.Validation_DuplicateSymbol);

                // Set error label of the icon on the name cell in the first row
                firstPresenter.Validator.ConfiguredValueObjectIsValid = false;

                // Set error label for the icon on the name cell
                SetErrorText(resultCollector, ValidationErrorClass.GlobalModelError, tmpPresenter,
                                    StartValuesModel.Handle_ConfiguredValueObject, Properties.Resources.Validation_DuplicateSymbol);

                // Set error label of the icon on the name cell in the first row
                tmpPresenter.Validator.ConfiguredValueObjectIsValid = false;

                // Disable sending the value
                tmpPresenter.StartValue.IsValid = false;
                isValid = false;
            }
        }

        private void CheckDuplicateGroups(IModelValidationResultCollector resultCollector, ref bool isValid, StartValuePresenter tmpPresenter)
        {
            // Names are compared with the dictionary's default string comparison, so names
            // differing only in case are not duplicates.
            if (!mGroupDictionary.ContainsKey(tmpPresenter.Name.Text))
            {
                mGroupDictionary.Add(tmpPresenter.Name.Text, tmpPresenter);
            }
            else
            {
                // Set error label for the icon on the name cell
                StartValuePresenter firstPresenter = mGroupDictionary[tmpPresenter.Name.Text];
                // Both rows are reported with the duplicate-group text; neither is otherwise
                // disabled.
                SetErrorText(resultCollector, ValidationErrorClass.GlobalModelError, firstPresenter,
                                    StartValuesModel.Handle_ConfiguredValueObject, Properties.Resources.Validation_DuplicateGroup);

                // Set error label for the icon on the name cell
                SetErrorText(resultCollector, ValidationErrorClass.GlobalModelError, tmpPresenter,
                                    StartValuesModel.Handle_ConfiguredValueObject, Properties.Resources.Validation_DuplicateGroup);

                isValid = false;
            }
        }

        private bool AlreadyExists(IConfiguredValueObject configValueObject)
        {
            foreach (IConfiguredValueObject tmpConfigObj in mConfigValueObjects)
            {
                if (tmpConfigObj.Equals(configValueObject))
                {
                    return true;
                }
            }
            return false;
        }

        private void CheckDuplicateArraySymbols(IModelValidationResultCollector resultCollector, ref bool isValid, Dictionary<string, StartValuePresenter> symbolDictionary)
        {
            // Groups the recorded rows, one per symbol key, by array full name.
            Dictionary<string, List<StartValuePresenter>> arraySymbols = GetArraySymbols(symbolDictionary);

            foreach (string arrayName in arraySymbols.Keys)
            {
                List<StartValuePresenter> presenterList = arraySymbols[arrayName];
                // One row per array passes, as do several element rows. Only a list that includes
                // the complete array marks every row of that array: Arr plus Arr{1} are both
                // flagged, but Arr{0} plus Arr{1} are not.
                if (presenterList.Count > 1 && ContainsCompleteArraySymbol(presenterList))
                {
                    foreach (StartValuePresenter presenter in presenterList)
                    {
                        SetErrorText(resultCollector, ValidationErrorClass.GlobalModelError, presenter,
                                        StartValuesModel.Handle_ConfiguredValueObject, Properties.Resources.Validation_DuplicateGroup);

                        // Set error label of the icon on the name cell in the first row
                        presenter.Validator.ConfiguredValueObjectIsValid = false;

                        // Disable sending the value
                        presenter.StartValue.IsValid = false;
                        isValid = false;
                    }
                }
            }
        }

        private Dictionary<string, List<StartValuePresenter>> GetArraySymbols(Dictionary<string, StartValuePresenter> symbolDictionary)
        {
            Dictionary<string, List<StartValuePresenter>> arraySymbols = new Dictionary<string, List<StartValuePresenter>>();

            foreach (string key in symbolDictionary.Keys)
            {
                StartValuePresenter presenter = symbolDictionary[key];
                IConfiguredValueObject cvo = presenter.StartValue.ConfiguredValueObject;
                if (ValueHelpers.IsSystemVariableArray(cvo) || ValueHelpers.IsSystemVariableArrayElement(cvo))
                {
                    // An array and its elements share the FullName from the symbolic data, so they
                    // land in one list.
                    string arrayKey = presenter.StartValue.ConfiguredValueObject.GetSymbolicData().FullName;
                    int index = ValueHelpers.GetArrayIndex(cvo);

                    if (!arraySymbols.ContainsKey(arrayKey))
                    {
                        List<StartValuePresenter> pList = new List<StartValuePresenter>();
                        pList.Add(presenter);
                        arraySymbols.Add(arrayKey, pList);
                    }
                    else
                    {
                        arraySymbols[arrayKey].Add(presenter);
                    }
                }
            }
            return arraySymbols;
        }

        private bool ContainsCompleteArraySymbol(List<StartValuePresenter> presenterList)
        {
            foreach (StartValuePresenter presenter in presenterList)
            {
                IConfiguredValueObject cvo = presenter.StartValue.ConfiguredValueObject;
                int index = ValueHelpers.GetArrayIndex(cvo);
                // A negative index is what this check takes as the complete array rather than one
                // element.
                if (index < 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Wrapper for StartValuesModel.SetErrorText that properly handles error messages during _COM_MODE_.
        /// </summary>
        private void SetErrorText(IModelValidationResultCollector resultCollector, uint errorClass, 
            JaldaNex.StartValues.Presenter.StartValuePresenter presenter, int colHandle, string errorText)
        {
            // Outside COM mode, each error goes to the collector for its row and column.
            if (!mModel.IsCOMMode)
            {
                resultCollector.SetErrorText(errorClass, presenter, colHandle, errorText);
            }
            else if (string.IsNullOrEmpty(mModel.ErrorMessages))
            {
                // In COM mode the text is added only while ErrorMessages is empty, so just the
                // first error text is kept, prefixed with a line break.
                mModel.ErrorMessages += "\r\n" + errorText;
            }
        }

        #endregion
    }

    #endregion // ModelValidator
}
