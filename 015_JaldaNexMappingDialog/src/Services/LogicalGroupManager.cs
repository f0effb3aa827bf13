/*
 * Creates, inserts and removes mapping relation models in a logical group, and registers GUI
 * validation groups for the models it adds. The creating overloads share one path: check the group
 * for null, get a model from the factory, hand it to the group, then call InitValidationGroups so
 * the model's Factor, SourceSsi and DestSsi each get a validation group. The factory model is
 * empty, built from source and destination symbol selection items, or built from an existing
 * model. The Existing variants skip the factory, and InsertExistingMappingRelation also creates no
 * validation groups. Removal gives the model back to the group, optionally disposing it first.
 */
using System;
using System.Collections.Generic;
using Vector.WinFormsMvvm;
using JaldaNex.MappingDialog.ViewModel;
using JaldaNex.MappingDialog.Interfaces;
using Vector.ValidationFramework;

namespace JaldaNex.MappingDialog.Services
{
   public class LogicalGroupManager : ILogicalGroupManager
   {
      #region Private Fields

      /// <summary>
      /// Receives three validation groups for every model added through this class; see
      /// InitValidationGroups.
      /// </summary>
      private IGUIValidatorGroups mGUIValidatorGroups;
      private IMappingRelationFactory mMappingRelationFactory;

      #endregion

      #region Constructor

      /// <summary>
      /// Both dependencies are required; a null one throws ArgumentNullException naming the
      /// parameter, and the factory is checked first.
      /// </summary>
      public LogicalGroupManager(IMappingRelationFactory mappingRelationFactory, IGUIValidatorGroups guiValidator)
      {
         if (mappingRelationFactory == null)
            throw new ArgumentNullException(
               NameOfHelper.GetNameOf(() => mappingRelationFactory));
         if (guiValidator == null)
            throw new ArgumentNullException(
               NameOfHelper.GetNameOf(() => guiValidator));

         mGUIValidatorGroups = guiValidator;
         mMappingRelationFactory = mappingRelationFactory;
      }

      #endregion

      #region Public Methods

      /// <summary>
      /// Creates new model and appends it to LogicalGroup.MappingRelationModelList
      /// </summary>
      public IMappingRelationModel AddNewMappingRelation(ILogicalGroupModel logicalGroup)
      {
         // Only the group is checked; the factory is then called without further guards.
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         var model = mMappingRelationFactory.CreateMappingRelationModel();

         // The model joins the group before its validation groups are created, so if
         // AddMappingRelation throws, nothing is registered with the validator.
         logicalGroup.AddMappingRelation(model);

         InitValidationGroups(model);

         return model;
      }

      /// <summary>
      /// Creates new model and appends it to LogicalGroup.MappingRelationModelList
      /// </summary>
      public IMappingRelationModel AddNewMappingRelation(ILogicalGroupModel logicalGroup, 
         SymbolSelectionItem sourceSsi, SymbolSelectionItem destSsi)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         // Both symbol selection items go straight to the factory; any null handling is left to
         // the MappingRelationModel constructor.
         var model = mMappingRelationFactory.CreateMappingRelationModel(sourceSsi, destSsi);

         logicalGroup.AddMappingRelation(model);

         InitValidationGroups(model);

         return model;
      }

      /// <summary>
      /// Creates new model and appends it to LogicalGroup.MappingRelationModelList
      /// </summary>
      public IMappingRelationModel AddNewMappingRelation(ILogicalGroupModel logicalGroup, 
         IMappingRelationModel toCopy)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         // toCopy is not checked here; the factory builds a new model from it, and it is that new
         // model, not toCopy, that joins the group and is returned.
         var model = mMappingRelationFactory.CreateMappingRelationModel(toCopy);

         logicalGroup.AddMappingRelation(model);

         InitValidationGroups(model);

         return model;
      }

      /// <summary>
      /// Appends given model to LogicalGroup.MappingRelationModelList
      /// </summary>
      public IMappingRelationModel AddExistingMappingRelation(ILogicalGroupModel logicalGroup,
         IMappingRelationModel mappingRelationModel)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         // The caller's own instance joins the group and is returned unchanged; it is not
         // null-checked before being added.
         logicalGroup.AddMappingRelation(mappingRelationModel);

         // An existing model gets the same three validation groups as a newly created one.
         InitValidationGroups(mappingRelationModel);

         return mappingRelationModel;
      }

      /// <summary>
      /// Creates new model and inserts it to LogicalGroup.MappingRelationModelList at given index
      /// </summary>
      public IMappingRelationModel InsertNewMappingRelation(int index, ILogicalGroupModel logicalGroup)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         var model = mMappingRelationFactory.CreateMappingRelationModel();

         // index is passed on unchecked, so the group decides what an out-of-range position does;
         // the validation groups below are only created if the insert returns normally.
         logicalGroup.InsertMappingRelation(index, model);

         InitValidationGroups(model);

         return model;
      }
      
      /// <summary>
      /// Creates new model and inserts it to LogicalGroup.MappingRelationModelList at given index
      /// </summary>
      public IMappingRelationModel InsertNewMappingRelation(int index, ILogicalGroupModel logicalGroup, 
         SymbolSelectionItem sourceSsi, SymbolSelectionItem destSsi)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         var model = mMappingRelationFactory.CreateMappingRelationModel(sourceSsi, destSsi);

         logicalGroup.InsertMappingRelation(index, model);

         InitValidationGroups(model);

         return model;
      }
      
      /// <summary>
      /// Creates new model and inserts it to LogicalGroup.MappingRelationModelList at given index
      /// </summary>
      public IMappingRelationModel InsertNewMappingRelation(int index, ILogicalGroupModel logicalGroup, 
         IMappingRelationModel toCopy)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         var model = mMappingRelationFactory.CreateMappingRelationModel(toCopy);

         logicalGroup.InsertMappingRelation(index, model);

         InitValidationGroups(model);

         return model;
      }

      /// <summary>
      /// Inserts given model to LogicalGroup.MappingRelationModelList at given index
      /// </summary>
      public IMappingRelationModel InsertExistingMappingRelation(int index, ILogicalGroupModel logicalGroup,
         IMappingRelationModel mappingRelationModel)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         // Unlike the other Add and Insert methods, this one creates no validation groups; the
         // model is inserted as given and returned.
         logicalGroup.InsertMappingRelation(index, mappingRelationModel);

         return mappingRelationModel;
      }

      /// <summary>
      /// Removes given IMappingRelationModel from LogicalGroup.MappingRelationModelList
      /// and calls its dispose method 
      /// </summary>
      public void RemoveAndDisposeMappingRelation(ILogicalGroupModel logicalGroup,
         IMappingRelationModel mappingRelationToRemove)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         // A null relation is ignored silently, while a null group has already thrown above.
         if (mappingRelationToRemove == null)
            return;

         // The model is disposed before it leaves the group, so during RemoveMappingRelation the
         // group still holds an already disposed instance.
         mappingRelationToRemove.Dispose();
         logicalGroup.RemoveMappingRelation(mappingRelationToRemove);
      }

      /// <summary>
      /// Removes given IMappingRelationModel from LogicalGroup->MappingRelationModelList
      /// </summary>
      public void RemoveMappingRelation(ILogicalGroupModel logicalGroup,
         IMappingRelationModel mappingRelationToRemove)
      {
         if (logicalGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => logicalGroup));

         if (mappingRelationToRemove == null)
            return;

         // Nothing is disposed here; the removed model stays usable by the caller.
         logicalGroup.RemoveMappingRelation(mappingRelationToRemove);
      }

      /// <summary>
      /// Removes given IMappingRelationModel from LogicalGroup->MappingRelationModelList
      /// </summary>
      public void RemoveMappingRelations(ILogicalGroupModel logicalGroup, 
         IList<MappingRelationViewModel> mappingRelations)
      {
         // Each view model's Model is removed in turn. With an empty list the null check inside
         // RemoveMappingRelation is never reached, so a null logicalGroup throws nothing.
         foreach (var mapping in mappingRelations)
         {
            RemoveMappingRelation(logicalGroup, mapping.Model);
         }
      }

      /// <summary>
      /// Removes given IMappingRelationModel from LogicalGroup.MappingRelationModelList
      /// and calls its dispose method 
      /// </summary>
      public void RemoveAndDisposeMappingRelations(ILogicalGroupModel logicalGroup, 
         IList<MappingRelationViewModel> mappingRelations)
      {
         // Each Model is disposed and then removed, and a null Model is skipped by the callee. If
         // one removal throws, earlier items stay removed and disposed, and later ones are left
         // untouched.
         foreach (var mapping in mappingRelations)
         {
            RemoveAndDisposeMappingRelation(logicalGroup, mapping.Model);
         }
      }

      #endregion

      #region Private Methods

      /// <summary>
      /// Creates one validation group per property, each keyed by the name NameOfHelper derives
      /// from the property expression, covering Factor, SourceSsi and DestSsi.
      /// </summary>
      private void InitValidationGroups(IMappingRelationModel model)
      {
         mGUIValidatorGroups.CreateValidationGroup(model,
            NameOfHelper.GetNameOf(() => model.Factor));

         mGUIValidatorGroups.CreateValidationGroup(model,
            NameOfHelper.GetNameOf(() => model.SourceSsi));

         mGUIValidatorGroups.CreateValidationGroup(model,
            NameOfHelper.GetNameOf(() => model.DestSsi));
      }

      #endregion
   }
}
