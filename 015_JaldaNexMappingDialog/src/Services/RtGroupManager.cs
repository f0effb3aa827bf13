/*
 * Adds runtime group models to the main model's Groups and logical groups to a runtime group,
 * creating a Name validation group for each logical group it adds. New runtime groups come from
 * the runtime group factory, while existing ones are appended as they are. Logical groups are
 * either created from a name or copied from another and inserted at an index, with the parent
 * runtime group passed to the factory.
 */
using System;
using Vector.WinFormsMvvm;
using JaldaNex.MappingDialog.Interfaces;
using Vector.ValidationFramework;

namespace JaldaNex.MappingDialog.Services
{
   public class RtGroupManager : IRtGroupManager
   {
      #region Private Fields

      private IGUIValidatorGroups mGUIValidatorGroups;
      private ILogicalGroupFactory mLogicalGroupFactory;
      private IRtGroupFactory mRtGroupFactory;
      private IMainModel mMainModel;

      #endregion

      #region Constructor

      public RtGroupManager(IMainModel mainModel, IRtGroupFactory rtGroupFactory,
         ILogicalGroupFactory logicalGroupFactory, IGUIValidatorGroups guiValidator)
      {
         // mainModel, guiValidator and logicalGroupFactory each throw ArgumentNullException naming
         // the parameter when null.
         if (mainModel == null)
            throw new ArgumentNullException(
               NameOfHelper.GetNameOf(() => mainModel));
         if (guiValidator == null)
            throw new ArgumentNullException(
               NameOfHelper.GetNameOf(() => guiValidator));
         if (logicalGroupFactory == null)
            throw new ArgumentNullException(
               NameOfHelper.GetNameOf(() => logicalGroupFactory));

         mMainModel = mainModel;
         mGUIValidatorGroups = guiValidator;
         mRtGroupFactory = rtGroupFactory;
         mLogicalGroupFactory = logicalGroupFactory;
      }

      #endregion

      public IRtGroupModel AddNewRtGroup(string name, bool active, bool isDefaultRtGroup = false)
      {
         var model = mRtGroupFactory.CreateRtGroupModel(name, active, isDefaultRtGroup);

         // Only the runtime group is added; unlike AddExistingRtGroup, no validation groups are
         // created here.
         mMainModel.Groups.Add(model);

         return model;
      }

      public IRtGroupModel AddExistingRtGroup(IRtGroupModel rtGroup)
      {
         mMainModel.Groups.Add(rtGroup);

         // Logical groups that arrive inside the runtime group get their Name validation group
         // here, just as AddNewLogicalGroup gives one to each new group.
         foreach (var logicalGroup in rtGroup.LogicalGroupModelList)
         {
            InitValidationGroups(logicalGroup);
         }

         return rtGroup;
      }

      public ILogicalGroupModel AddNewLogicalGroup(IRtGroupModel rtGroup, string name)
      {
         if (rtGroup == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(()=> rtGroup));

         var logicalGroup = mLogicalGroupFactory.CreateGroupModel(name, rtGroup);
         
         rtGroup.LogicalGroupModelList.Add(logicalGroup);

         InitValidationGroups(logicalGroup);

         return logicalGroup;
      }

      public ILogicalGroupModel CopyAndInsertLogicalGroup(int index, IRtGroupModel parentRtGroupModel,
         ILogicalGroupModel logicalGroupModel)
      {
         if (parentRtGroupModel == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(() => parentRtGroupModel));

         if (logicalGroupModel == null)
            throw new ArgumentNullException(NameOfHelper.GetNameOf(()=> logicalGroupModel));

         ILogicalGroupModel result =
             mLogicalGroupFactory.CreateGroupModel(logicalGroupModel, parentRtGroupModel);

         // The copy, not logicalGroupModel, is inserted and returned. The insert happens before
         // registration, so a failing insert creates no validation group.
         parentRtGroupModel.LogicalGroupModelList.Insert(index, result);

         InitValidationGroups(result);

         return result;
      }

      /// <summary>
      /// Logical groups are validated only on Name, and this class registers nothing for the
      /// mapping relations inside them.
      /// </summary>
      private void InitValidationGroups(ILogicalGroupModel model)
      {
         mGUIValidatorGroups.CreateValidationGroup(model,
           NameOfHelper.GetNameOf(() => model.Name));
      }
   }
}
