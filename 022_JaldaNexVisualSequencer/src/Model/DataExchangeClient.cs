/*
 * Collects symbols handed over by a data-exchange transfer and turns them into edits of the
 * sequencer's steps. DataProcessingStarting clears the collected list, and ProcessSymbolicInfo
 * then appends each symbol whose item type passes the symbolic format check. IsValidDropTarget and
 * DropData pick one of three cases from the target step and column: fill an empty step as a Set
 * assignment, place the symbol in the object or operand column of a filled step, or create one new
 * Set step per symbol. A symbol whose underlying system variable has AnlyzLocal equal to Anlyz is
 * refused in every case.
 */
using System;
using System.Collections.Generic;
using JaldaNex.DataExchange;
using JaldaNex.ValueObjects;
using JaldaNex.VisualSequencer.Syntax;
using ZenraRo.SystemVariables;

namespace JaldaNex.VisualSequencer.Model {
    internal class DataExchangeClient : IDataExchangeClient {

		private readonly VisualSequencerComponent mComponent;
		private readonly VisualSequencerModel mModel;
		private readonly Syntax.Syntax mSyntax;
		private readonly Step mTargetStep;
		/// <summary>
		/// Filled between DataProcessingStarting and the drop, and read by all three case
		/// properties below.
		/// </summary>
		private List<SymbolSelectionItem> mDropedSymbols = new List<SymbolSelectionItem>();
		private readonly int mStepColumnHandle = -1;

		public DataExchangeClient(VisualSequencerComponent component, Step targetStep, int stepColumnHandle) {
			mComponent = component;
			if (mComponent != null) {
				mSyntax = mComponent.Syntax;
				mModel = mComponent.Model;
			}
			mTargetStep = targetStep;
			mStepColumnHandle = stepColumnHandle;
		}

		/// <summary>
		/// Also admits TransferFormat.LIST, but ProcessSymbolicInfo keeps only items of the
		/// symbolic formats.
		/// </summary>
		public static bool IsSupportedDropFormat(int format) {
			return IsSupportedSymbolicFormat(format) || format == TransferFormat.LIST;
		}

		private static bool IsSupportedSymbolicFormat(int format) {
			return format == 0 || format == 1 || format == 3 || format == 9;
		}

		/// <summary>
		/// This case is tested after the empty-step case. A single symbol dropped on the icon
		/// column of a filled step therefore falls through to DropSymbolsAsNewSteps.
		/// </summary>
		private bool DropSingleSymbolOnExistingNonEmptyStep {
			get {
				return IsInitialized
					&& mDropedSymbols.Count == 1
					&& mTargetStep != null && !mTargetStep.IsEmpty
					&& (mStepColumnHandle == Step.Handle_Object || mStepColumnHandle == Step.Handle_Operand);
			}
		}

		private bool DropSingleSymbolOnExistingEmptyStep {
			get {
				return IsInitialized
					&& mDropedSymbols.Count == 1
					&& mTargetStep != null && mTargetStep.IsEmpty;
			}
		}

		/// <summary>
		/// Several symbols dropped on a step's object or operand column match no case, so the drop
		/// is rejected.
		/// </summary>
		private bool DropSymbolsAsNewSteps {
			get {
				return IsInitialized
					&& mDropedSymbols.Count > 0
					&& ((mStepColumnHandle == Step.Handle_Icon) || (null == mTargetStep));
			}
		}

		private bool IsInitialized {
			get {
				return mComponent != null && mModel != null && mSyntax != null;
			}
		}

		internal SymbolSelectionItem GetItem() {
			if (IsValidDropTarget() && (mDropedSymbols.Count == 1)) {
				return mDropedSymbols[0];
			}
			return null;
		}

		/// <summary>
		/// Each check depends on the target column. An empty step must accept the symbol as the
		/// object of Set. A filled step must accept it for its own command, object type and
		/// operator in the chosen column.
		/// </summary>
		internal bool IsValidDropTarget() {
			if (DropSingleSymbolOnExistingEmptyStep) {
				SyntaxType dataType = GetSymbolicDataType(mDropedSymbols[0]);
				return mSyntax.IsAllowedObjectType("Set", dataType) && !IsSysVarAnlyzOnly(mDropedSymbols[0]);
			}
			else if (DropSingleSymbolOnExistingNonEmptyStep) {
				SyntaxType dataType = GetSymbolicDataType(mDropedSymbols[0]);
				if (mStepColumnHandle == Step.Handle_Object) {
					return mSyntax.IsAllowedObjectType(mTargetStep.Command, dataType) && !IsSysVarAnlyzOnly(mDropedSymbols[0]);
				}
				else if (mStepColumnHandle == Step.Handle_Operand) {
					return mSyntax.IsAllowedOperandType(mTargetStep.Command, mTargetStep.ObjectType, mTargetStep.Operator, dataType) && !IsSysVarAnlyzOnly(mDropedSymbols[0]);
				}
			}
			else if (DropSymbolsAsNewSteps) {
				bool isValid = false;
				SyntaxType dataType;
				foreach (SymbolSelectionItem symbol in mDropedSymbols) {
					dataType = GetSymbolicDataType(symbol);
					// The |= means one acceptable symbol is enough to accept the whole drop.
					isValid |= (mSyntax.IsAllowedObjectType("Set", dataType) && mSyntax.IsAllowedOperator("Set", dataType, "=")) && !IsSysVarAnlyzOnly(symbol);
				}
				return isValid;
			}
			return false;
		}

		internal void DropData() {
			// The same properties are evaluated again in the same order, so the case applied is
			// the one that was validated.
			if (!IsValidDropTarget()) {
				return;
			}

			bool somethingCreated = false;
			if (DropSingleSymbolOnExistingEmptyStep) {
				if (DropSingleSymbolicDataObjectOnExistingEmptyStep(mDropedSymbols[0], mTargetStep)) {
					somethingCreated = true;
				}
			}
			else if (DropSingleSymbolOnExistingNonEmptyStep) {
				if (DropSingleSymbolicDataObject(mDropedSymbols[0], mTargetStep, mStepColumnHandle)) {
					somethingCreated = true;
				}
			}
			else if (DropSymbolsAsNewSteps) {
				SyntaxType dataType;
				Step newStep;
				int index;
				foreach (SymbolSelectionItem symbol in mDropedSymbols) {
					dataType = GetSymbolicDataType(symbol);
					newStep = new Step(mComponent);
					// Symbols of Unknown type, or symbols the helper refuses, are skipped without
					// creating a step.
					if ((dataType != SyntaxType.Unknown) && DropSingleSymbolicDataObjectOnExistingEmptyStep(symbol, newStep)) {
						if (mTargetStep != null) {
							// IndexOf is looked up again for each symbol. Because each insert
							// shifts the target down, the drop order is kept. For example, with
							// the target at 2, A goes to 2 and the target moves to 3, then B goes
							// to 3, giving A, B, target.
							index = mComponent.Model.Sequence.Steps.IndexOf(mTargetStep);
							mComponent.Model.Sequence.Steps.Insert(index, newStep);
						}
						else {
							mComponent.Model.Sequence.Steps.Add(newStep);
						}
						somethingCreated = true;
					}
				}
			}

			// The sequence is flagged as modified only when at least one step changed.
			if (somethingCreated) {
				mComponent.Model.Sequence.SetModified();
			}
		}

		/// <summary>
		/// Turns an empty step into an assignment with command Set, the symbol as object and
		/// operator "=". The operator is set only after the object was stored.
		/// </summary>
		private bool DropSingleSymbolicDataObjectOnExistingEmptyStep(SymbolSelectionItem symbolicData, Step targetStep) {
			if (targetStep == null || !targetStep.IsEmpty || IsSysVarAnlyzOnly(symbolicData)) {
				return false;
			}
			targetStep.Command = "Set";

			if (DropSingleSymbolicDataObject(symbolicData, targetStep, Step.Handle_Object)) {
				targetStep.Operator = "=";
				return true;
			}
			return false;
		}

		/// <summary>
		/// A handle other than object or operand stores nothing but still reports success.
		/// </summary>
		private bool DropSingleSymbolicDataObject(SymbolSelectionItem symbolicData, Step targetStep, int stepColumnHandle) {
			if (targetStep == null || targetStep.IsEmpty || IsSysVarAnlyzOnly(symbolicData)) {
				return false;
			}
			if (stepColumnHandle == Step.Handle_Object) {
				targetStep.ObjectSymbolItem = symbolicData;
			}
			else if (stepColumnHandle == Step.Handle_Operand) {
				targetStep.OperandSymbolItem = symbolicData;
			}
			return true;
		}

		public void DataProcessingEnded() {
		}

		public void DataProcessingStarting() {
			mDropedSymbols.Clear();
		}

		/// <summary>
		/// Control data and signal information are ignored; only symbolic items are collected.
		/// </summary>
		public void ProcessControlData(object controlData) {
		}

		public void ProcessSignalInfo(ISignalInfo signalInfo, object controlData, IntPtr dataValues) {
		}

		public void ProcessSymbolicInfo(SymbolSelectionItem symbolicData, object controlData, ISignalInfo signalInfo, IntPtr dataValues) {
			// Null items and unsupported item types are dropped silently.
			if ((symbolicData != null) && IsSupportedSymbolicFormat((int)symbolicData.ItemType)) {
				mDropedSymbols.Add(symbolicData);
			}
		}

        /// <summary>
        /// The type is read from a configured event that the component creates and that is disposed
        /// right away. When no event can be created, the result is Unknown.
        /// </summary>
        private SyntaxType GetSymbolicDataType(SymbolSelectionItem symbolicData)
        {
            SyntaxType dataType = SyntaxType.Unknown;            
            using (IConfiguredEvent evt = mComponent.CreateConfiguredEvent(symbolicData))
            {
                if (evt != null) 
                {
                    dataType = Utils.GetSyntaxType(evt);
                }
            }
            return dataType;
        }

        /// <summary>
        /// Returns true only when the chain event, value object and underlying system variable all
        /// exist and AnlyzLocal is Anlyz. Any missing link yields false.
        /// </summary>
        private bool IsSysVarAnlyzOnly(SymbolSelectionItem symbolicData)
        {
            bool isAnlyzOnly = false;
            using (IConfiguredEvent evt = mComponent.CreateConfiguredEvent(symbolicData))
            {
                if (evt != null)
                {
                    IConfiguredValueObject valueObjEvt = evt as IConfiguredValueObject;
                    if (valueObjEvt != null)
                    {
                        IValueObject obj = valueObjEvt.GetValueObject();
                        if (obj != null)
                        {
                            ISystemVariable sysvar = obj.GetUnderlyingObject() as ISystemVariable;
                            if (sysvar != null)
                            {
                                isAnlyzOnly = sysvar.AnlyzLocal == AnlyzLocalType.Anlyz;
                            }
                        }
                    }

                }
            }
            return isAnlyzOnly;
        }
	}
}
