/*
 * Validates the mapping model and shows the results on two GUI validators, one for the grid and
 * one for the tree, each wired to a warning ErrorProvider and an error ErrorProvider. Validate
 * either runs a pass at once or flags a request that the Application.Idle handler carries out
 * later, and requested depths are merged until a pass runs. A pass resets both validators and the
 * shared ModelState flags, validates the mapping relations of active logical groups, adds the
 * model-wide check at Full depth, and raises Validated. The Idle subscription made in the
 * constructor lasts until Dispose.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using Vector.ValidationFramework;
using JaldaNex.MappingDialog.Interfaces;
using JaldaNex.MappingDialog.DataModel;

namespace JaldaNex.MappingDialog.Validation
{
   public class ValidationService : IValidationService, IDisposable
   {
      #region Events

      /// <summary>
      /// Raised at the end of every pass; DataRefreshRequired is true only after a Full pass.
      /// </summary>
      public event ValidatedEventHandler Validated;

      #endregion

      #region Private Fields

      // these GUIValidators are used for Grid and Tree individually
      private GUIValidator mGUIGridValidator = new GUIValidator();
      private GUIValidator mGUITreeValidator = new GUIValidator();

      private MainModel mMainModel;
      private ModelValidator mModelValidator;
      private MappingControlValidatorResultCollector mResultCollector;

      private ModelState mModelState;
      /// <summary>
      /// Holds the result of the last pass, and is true before any pass has run.
      /// </summary>
      private bool mIsValid = true;

      /// <summary>
      /// Set by a deferred Validate call and cleared only by the Idle handler after it has
      /// validated.
      /// </summary>
      private bool mValidationRequested;
      /// <summary>
      /// Depth for the next pass; it is reset to None at the end of each pass.
      /// </summary>
      private ValidationDisplayDepth mValidationDisplayDepth;

      #endregion

      #region Constructor

      public ValidationService(MainModel mainModel, ModelState modelState, ErrorProvider warningProvider, ErrorProvider errorProvider)
      {
         mMainModel = mainModel;
         mModelState = modelState;
         mResultCollector = new MappingControlValidatorResultCollector(mGUIGridValidator, mGUITreeValidator);
         mModelValidator = new ModelValidator(mMainModel, mModelState);

         // register ErrorProvider
         mGUIGridValidator.General.RegisterErrorProviderForErrorClass(
            ValidationErrorClass.Warning, warningProvider);
         // Local and global model errors share one ErrorProvider, while warnings go to the other.
         mGUIGridValidator.General.RegisterErrorProviderForErrorClass(
            ValidationErrorClass.LocalModelError, errorProvider);
         mGUIGridValidator.General.RegisterErrorProviderForErrorClass(
            ValidationErrorClass.GlobalModelError, errorProvider);

         mGUITreeValidator.General.RegisterErrorProviderForErrorClass(
            ValidationErrorClass.Warning, warningProvider);
         mGUITreeValidator.General.RegisterErrorProviderForErrorClass(
            ValidationErrorClass.LocalModelError, errorProvider);
         mGUITreeValidator.General.RegisterErrorProviderForErrorClass(
            ValidationErrorClass.GlobalModelError, errorProvider);

         // Application.Idle is a static event, so the subscription keeps this instance referenced
         // and called until Dispose removes it.
         Application.Idle += Application_Idle;
      }

      #endregion

      #region IDisosable

      public void Dispose()
      {
         Application.Idle -= Application_Idle;
      }

      #endregion

      #region Public Properties

      public bool IsValid
      {
         get { return mIsValid; }
      }

      public GUIValidator GUIGridValidator
      {
         get { return mGUIGridValidator; }
      }

      public GUIValidator GUITreeValidator
      {
         get { return mGUITreeValidator; }
      }

      public IMappingControlValidatorResultCollector ResultCollector
      {
         get { return mResultCollector; }
      }

      #endregion

      #region Event Handling

      private void Application_Idle(object sender, EventArgs e)
      {
         // With depth None the pass is skipped and the request stays pending until a later
         // Validate call sets a depth.
         if (mValidationRequested && mValidationDisplayDepth != ValidationDisplayDepth.None)
         {
            DoValidate(mValidationDisplayDepth);
            mValidationRequested = false;
         }
      }

      #endregion

      #region Public Methods

      public void Validate(ValidationDisplayDepth validationDisplayDepth, bool waitForResult = false)
      {
         // A stored depth is replaced only when it is None or Minimum, so any other pending depth
         // is kept. For example, Validate(Full) then Validate(Minimum) before idle still runs
         // Full, and Minimum then Full also runs Full.
         if (mValidationDisplayDepth == ValidationDisplayDepth.None ||
            mValidationDisplayDepth == ValidationDisplayDepth.Minimum)
         {
            mValidationDisplayDepth = validationDisplayDepth;
         }

         if (waitForResult)
         {
            // mValidationRequested stays set here, but the pass resets the depth to None, so the
            // Idle handler waits until another Validate call sets a depth.
            DoValidate(mValidationDisplayDepth);
            return;
         }

         mValidationRequested = true;
      }

      private void Fire_Validated(bool dataRefreshRequired)
      {
         // With no subscribers the event is null and nothing is raised.
         if (Validated != null)
         {
            Validated(this, new ValidatedEventArgs(dataRefreshRequired));
         }
      }

      /// <summary>
      /// This method validates the Grid and the Tree individually.
      /// </summary>
      internal void DoValidate(ValidationDisplayDepth validationDisplayDepth)
      {
         // Both validators start a new model validation and are reset before any relation is
         // validated.
         mGUITreeValidator.Groups.BeginModelValidationForAllGroups();
         mGUIGridValidator.Groups.BeginModelValidationForAllGroups();

         mGUITreeValidator.General.Reset(true, true);
         mGUIGridValidator.General.Reset(true, true);

         // The result and all three ModelState flags start clean on each pass;
         // HasDuplicateDestinationSymbols is not set again in the loop below.
         mIsValid = true;

         mModelState.HasDataTypeWarning = false;
         mModelState.HasDuplicateDestinationSymbols = false;
         mModelState.HasSeparateTransmissionFlagWarning = false;

         foreach (IRtGroupModel rtGroup in mMainModel.Groups)
         {
            foreach (ILogicalGroupModel lGroup in rtGroup.LogicalGroupModelList)
            {
               // Relations of inactive logical groups are neither validated nor counted for the
               // warning flags.
               if (lGroup.Active)
               {
                  foreach (IMappingRelationModel relation in lGroup.MappingRelationModelList)
                  {
                     // &= does not short-circuit, so every relation is validated even after one
                     // fails; a single false result makes the whole pass invalid.
                     mIsValid &= relation.Validator.Validate(mResultCollector, 
                        validationDisplayDepth);
                  }

                  // Once a group has set a flag, later groups skip the scan; the flag becomes true
                  // when any relation in the group reports the warning.
                  if (!mModelState.HasDataTypeWarning)
                  {
                     mModelState.HasDataTypeWarning = lGroup.MappingRelationModelList.
                        Where(x => x.HasDataTypeWarning).ToList().Count > 0;
                  }

                  if (!mModelState.HasSeparateTransmissionFlagWarning)
                  {
                     mModelState.HasSeparateTransmissionFlagWarning = lGroup.MappingRelationModelList.
                        Where(x => x.HasSeparateTransmissionFlagWarning).ToList().Count > 0;
                  }
               }
            }
         }

         if (validationDisplayDepth == ValidationDisplayDepth.Full)
         {
            // The model-wide check runs only at Full depth, after all relations have been
            // validated.
            mIsValid &= mModelValidator.Validate(mResultCollector); 
         }

         mGUIGridValidator.Groups.UpdateValidationDisplayDepthAfterValidation(validationDisplayDepth);
         mGUITreeValidator.Groups.UpdateValidationDisplayDepthAfterValidation(validationDisplayDepth);

         Fire_Validated(validationDisplayDepth == ValidationDisplayDepth.Full);

         // Clearing the depth lets the next Validate call set any depth, since the merge only
         // overwrites None or Minimum.
         mValidationDisplayDepth = ValidationDisplayDepth.None;
      }

      #endregion
   }
}
