using System;
using System.Collections.Generic;
using System.Linq;

using ZenraRo.FunctionBus.Persistency.Helpers;


namespace ZenraRo.FunctionBus.Merging
{
    using ZenraRo.FunctionBus.Editing;
  /// <summary>
  /// Merge class for modules that are using the IService/IParticipant APIs of the Functionbus SDK
  /// (e.g. Simple Discovery Protocol, SOME/IP).
  /// Inherits all functionality from the LibraryMergeImplBase baseclass and completes it with special handling
  /// for Services and Participants
  /// </summary>
  public partial class BaseApiLibraryMerge: LibraryMergeImplBase
  {
    #region MergeIService

    /// <summary>
    /// Method called to handle the merge of two (possibly empty) IService objects.
    /// </summary>
    /// <param name="path"> a string that gives a hint of the position in the model</param>
    /// <param name="parent"> the parent model object such as a service or a participant</param>
    /// <param name="original">the service as it is in the original model</param>
    /// <param name="incoming">the service as it is delivered from the other branch</param>
    /// <param name="local"> the service as it is locally modified</param>
    /// <param name="conflictHandler"> the conflicthandler that gives feedback to the user about the automatically executed actions of the merge</param>
    /// <returns>the result of the merge</returns>
    protected virtual Tuple<MergeResult, IService> MergeIService(string path, IFBModelObject parent, IService original, IService incoming, IService local, IConflictHandler conflictHandler)
    {
      // Start at the weakest result; UpdateOverallResult then combines each sub-result into it.
      MergeResult mergeresult = MergeResult.RemovedLocalAndIncoming; // the default this it is removed
      // The result is always a fresh service, so the merge never writes into original, incoming or
      // local.
      IService tmpIService = GeneralApiModelFactory.CreateService(); // create a new object for the merge, this is crucial to not overwite things again
      MergeResult subMergeResult = MergeResult.RemovedLocalAndIncoming;

      // Every property and list of the service is merged into tmpIService; the returned tuple
      // pairs it with the combined result.
      subMergeResult = MergePropertiesForIService(path, parent, original, incoming, local, tmpIService, conflictHandler);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      return new Tuple<MergeResult, IService>(mergeresult, tmpIService);
    }

    /// <summary>
    /// A method called by the merge logic of a IService, merges all properties
    /// we need to handle attributes with a simple merge, also merging the lists (merge logic is given by calling the base methods)
    /// We need to handle path references (as we use strings as references to make the merge logic easier)      
    /// </summary>
    /// <param name="path">a hint to the path in the model</param>
    /// <param name="parent">the parent BFModelObject such as a IService or IParticipant </param>
    /// <param name="original">the element from the original model (or null, if the element was added in the incoming/local model) </param>
    /// <param name="incoming"> the element that is different in one of the modifications (incoming or local)</param>
    /// <param name="local"> the element from the local modifications </param>
    /// <param name="conflictHandler">the conflicthandler that records any actions made in background without the user' importance</param>
    /// <returns>the result of the merge, if it deletes a reference and resets it or something, that is also noted.</returns>
    protected virtual MergeResult MergePropertiesForIService(string path, IFBModelObject parent, IService original, IService incoming, IService local, IService merged, IConflictHandler conflictHandler)
    {
      // Each following step folds its sub-result into this value through UpdateOverallResult.
      MergeResult mergeresult = MergeResult.RemovedLocalAndIncoming; // defserve tmpdeafult value
      MergeResult subMergeResult = mergeresult;
      // parent settings are irrelevant

      #region 1. overload Properties
      {
        // The common ICommunicationObject properties are merged first, so the service-specific
        // steps below build on them.
        subMergeResult = MergePropertiesForICommunicationObject(path, parent, original, incoming, local, merged, conflictHandler);
        UpdateOverallResult(ref mergeresult, subMergeResult);
      }
      #endregion

      #region 2. decide on behaviour if object was deleted

      // set the IClass

      List<Action> actionlist = mActions; // we need to shadow mActions as the new action must not somehow return to mActions
      string mergedInterfaceRef;
      // Interface references are merged as path strings, not as objects, so the three versions can
      // be compared by path even when they point to different object instances.
      subMergeResult = MergePathReferences<IClass>(original.Interface, incoming.Interface, local.Interface, out mergedInterfaceRef, path + ".Interface", merged, conflictHandler);

      if (mergedInterfaceRef == null)
      {
        // A null merged path means no interface in the merge result, so the property is cleared at
        // once and no deferred resolve is queued.
        merged.Interface = null;
      }
      else
      {
        // The resolve is queued rather than run now because the referenced IClass may be a merged
        // or cloned object that does not exist yet; the closure captures mergedInterfaceRef and
        // merged, so both must stay unchanged until the queued actions run.
        actionlist.Add(
          delegate()
          {
            // Resolve may fail to find the path; failures are recorded in mValidationIssues, and
            // whatever Resolve returns, including null, is assigned.
            IClass tmpref = mObjectsFromPath.Resolve<IClass>(mergedInterfaceRef, merged, "Property 'Interface'", mValidationIssues);
            merged.Interface = tmpref;
          
          }
          );
      }
      
      UpdateOverallResult(ref mergeresult, subMergeResult);
    
      #endregion

      #region 3. merge lists
      // Merge Lists and save references for later assignment when all actions were executed
      subMergeResult = MergeLists<ISignal>(original.Events, incoming.Events, local.Events, merged.Events, merged, conflictHandler,
                                        GeneralApiModelFactory.CreateSignalList, CloneISignal, mGeneralApiComparer.CompareBaseISignal, MergeISignal);
      // MergeLists deep-copies entries added on one side through CloneISignal, so merged.Events
      // never shares elements with the inputs.
      UpdateOverallResult(ref mergeresult, subMergeResult);
      foreach (ISignal signal in merged.Events)
      {
      }

      // Fields are merged the same way as events: compared with CompareBaseICOField, cloned with
      // CloneICOField and merged element by element with MergeICOField.
      subMergeResult = MergeLists<ICOField>(original.Fields, incoming.Fields, local.Fields, merged.Fields, merged, conflictHandler,
                                        GeneralApiModelFactory.CreateCOFieldList, CloneICOField, mGeneralApiComparer.CompareBaseICOField, MergeICOField);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      foreach (ICOField field in merged.Fields)
      {
       
      }

      // Methods are matched with CompareBaseIFunction; matched pairs go through MergeIFunction.
      subMergeResult = MergeLists<IFunction>(original.Methods, incoming.Methods, local.Methods, merged.Methods, merged, conflictHandler,
                                        GeneralApiModelFactory.CreateFunctionList, CloneIFunction, mGeneralApiComparer.CompareBaseIFunction, MergeIFunction);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      foreach (IFunction function in merged.Methods)
      {
        
      }
      

      // PDUs follow the same list merge, with CloneIPDU for entries present on one side only.
      subMergeResult = MergeLists<IPDU>(original.PDUs, incoming.PDUs, local.PDUs, merged.PDUs, merged, conflictHandler,
                                       GeneralApiModelFactory.CreatePDUList, CloneIPDU, mGeneralApiComparer.CompareBaseIPDU, MergeIPDU);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      foreach (IPDU pdu in merged.PDUs)
      {
        
      }
      #endregion

      #region value representations
      //ValueRepresentations
      // Simple merge without any fields changing the path
      {
        ValueRepresentation tmpIParamsValueRepresentation = merged.InParamsValueRepresentation;
        // Each value representation is a simple three-way merge of one value; the current merged
        // value is handed in by ref and written back afterwards.
        subMergeResult = MergeSimpleProperty(original.InParamsValueRepresentation, incoming.InParamsValueRepresentation, local.InParamsValueRepresentation, ref tmpIParamsValueRepresentation, merged, path + ".InParamsValueRepresentation", conflictHandler);
        merged.InParamsValueRepresentation = tmpIParamsValueRepresentation;
        UpdateOverallResult(ref mergeresult, subMergeResult);
      }
      {
        ValueRepresentation tmpOutParamsValueRepresentation = merged.OutParamsValueRepresentation;
        subMergeResult = MergeSimpleProperty(original.OutParamsValueRepresentation, incoming.OutParamsValueRepresentation, local.OutParamsValueRepresentation, ref tmpOutParamsValueRepresentation, merged, path + ".OutParamsValueRepresentation", conflictHandler);
        merged.OutParamsValueRepresentation = tmpOutParamsValueRepresentation;
        UpdateOverallResult(ref mergeresult, subMergeResult);
      }
      {
        ValueRepresentation tmpDefaultParamsValueRepresentation = merged.DefaultParamsValueRepresentation;
        subMergeResult = MergeSimpleProperty(original.DefaultParamsValueRepresentation, incoming.DefaultParamsValueRepresentation, local.DefaultParamsValueRepresentation, ref tmpDefaultParamsValueRepresentation, merged, path + ".DefaultParamsValueRepresentation", conflictHandler);
        merged.DefaultParamsValueRepresentation = tmpDefaultParamsValueRepresentation;
        UpdateOverallResult(ref mergeresult, subMergeResult);
      }
      {
        ValueRepresentation tmpTxValueRepresentation = merged.TxValueRepresentation;
        subMergeResult = MergeSimpleProperty(original.TxValueRepresentation, incoming.TxValueRepresentation, local.TxValueRepresentation, ref tmpTxValueRepresentation, merged, path + ".TxValueRepresentation", conflictHandler);
        merged.TxValueRepresentation = tmpTxValueRepresentation;
        UpdateOverallResult(ref mergeresult, subMergeResult);
      }
      #endregion

      #region client server data 
      // ClientServerModelData 
      subMergeResult = MergeSimpleLists<IClientServerModelData>(original.ClientServerModelData, incoming.ClientServerModelData, local.ClientServerModelData, merged.ClientServerModelData, merged, path + ".ClientServerModelData[{0}]", conflictHandler,
                                                             GeneralApiModelFactory.CreateClientServerModelDataList, CloneIClientServerModelData, mGeneralApiComparer.CompareBaseIClientServerModelData2, MergeIClientServerModelData);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      foreach (var item in merged.ClientServerModelData)
      {
      }
      #endregion

      #region sd attributes
      // Last but not least merge the SD booleans
      {
        bool tmp = merged.SDServerModelsActive;
        // Each SD flag is merged on its own, so a change to one flag on either side does not
        // affect the other three.
        subMergeResult = MergeSimpleProperty<bool>(original.SDServerModelsActive, incoming.SDServerModelsActive, local.SDServerModelsActive, ref tmp, merged, path + ".SDServerModelsActive", conflictHandler);
        merged.SDServerModelsActive = tmp;
      }
      UpdateOverallResult(ref mergeresult, subMergeResult);

      {
        bool tmp = merged.SDServerModelsProvideServiceAtMeasurementStart;
        subMergeResult = MergeSimpleProperty<bool>(original.SDServerModelsProvideServiceAtMeasurementStart, incoming.SDServerModelsProvideServiceAtMeasurementStart, local.SDServerModelsProvideServiceAtMeasurementStart, ref tmp, merged, path + ".SDServerModelsProvideServiceAtMeasurementStart", conflictHandler);
        merged.SDServerModelsProvideServiceAtMeasurementStart = tmp;
      }
      UpdateOverallResult(ref mergeresult, subMergeResult);

      {
        bool tmp = merged.SDClientServerModelsActive;
        subMergeResult = MergeSimpleProperty<bool>(original.SDClientServerModelsActive, incoming.SDClientServerModelsActive, local.SDClientServerModelsActive, ref tmp, merged, path + ".SDClientServerModelsActive", conflictHandler);
        merged.SDClientServerModelsActive = tmp;
      }
      UpdateOverallResult(ref mergeresult, subMergeResult);

      {
        bool tmp = merged.SDClientServerModelsRequestServiceAtMeasurementStart;
        subMergeResult = MergeSimpleProperty<bool>(original.SDClientServerModelsRequestServiceAtMeasurementStart, incoming.SDClientServerModelsRequestServiceAtMeasurementStart, local.SDClientServerModelsRequestServiceAtMeasurementStart, ref tmp, merged, path + ".SDClientServerModelsRequestServiceAtMeasurementStart", conflictHandler);
        merged.SDClientServerModelsRequestServiceAtMeasurementStart = tmp;
      }
      UpdateOverallResult(ref mergeresult, subMergeResult);

      #endregion

      return mergeresult;
    }
    /// <summary>
    /// Clones a IService - this is needed if an object is added to the model (but correct because the path references need to be resolved, which is a more complex thing)
    /// </summary>
    /// <param name="obj">the base</param>
    /// <returns></returns>
    protected IService CloneIService(IService obj) // CLONE method : to enable the creation of deep copies of an object. Note that the references need to be repaired at the end of merge.
    {

      // A null input gives a null clone, so callers may pass missing list entries straight
      // through.
      if (obj == null)
      {
        return null;
      }

      IService clonedIService = GeneralApiModelFactory.CreateService();

      // References inside the copy are only queued here, so the clone is complete only after the
      // queued actions have run.
      CopyPropertiesForIService(obj, clonedIService);
      return clonedIService;

    }

    /// <summary>
    /// Copies the properties of one object to the other
    /// </summary>
    /// <param name="source">the source</param>
    /// <param name="dest">the destination</param>
    protected void CopyPropertiesForIService(IService source, IService dest)
    {
      // Base communication object properties are copied first, then the interface reference, lists
      // and values.
      CopyPropertiesForICommunicationObject(source, dest);
      List<Action> actions = mActions; // we need to shadow mActions as the new action must not somehow return to mActions
      if (source.Interface == null)
      {
        dest.Interface = null;
      }
      else
      {
        // The path is read now, while source is still reachable, and only the string is captured,
        // so the deferred resolve points dest at the matching object in the merged model rather
        // than at source's interface.
        string elementPath = source.Interface.Path;

        actions.Add(
              delegate()
              {
                // Resolving against dest means a cloned service gets its interface from the target
                // model rather than sharing the original object.
                IClass tmpref = mObjectsFromPath.Resolve<IClass>(elementPath, dest, "Property 'Interface'", mValidationIssues);
                dest.Interface = tmpref;

              }
        );
      }
      foreach (ISignal item in source.Events)
      {
        // Each event is deep-cloned so the destination never shares signal objects with the
        // source.
        dest.Events.AddElement(CloneISignal(item));
      }
      foreach (ISignal item in dest.Events)
      {
      }
      
      foreach (ICOField item in source.Fields)
      {
        dest.Fields.AddElement(CloneICOField(item));
      }
      foreach (ICOField item in dest.Fields)
      {
        
      }
      
      foreach (IFunction item in source.Methods)
      {
        dest.Methods.AddElement(CloneIFunction(item));
      }
      foreach (IFunction item in dest.Methods)
      {
        
      }
      
      foreach (IPDU item in source.PDUs)
      {
        dest.PDUs.AddElement(CloneIPDU(item));
      }
      foreach (IPDU item in dest.PDUs)
      {
        
      }

      // Value representations are assigned as they are, without cloning.
      dest.InParamsValueRepresentation = source.InParamsValueRepresentation;
      dest.OutParamsValueRepresentation = source.OutParamsValueRepresentation;
      dest.DefaultParamsValueRepresentation = source.DefaultParamsValueRepresentation;
      dest.TxValueRepresentation = source.TxValueRepresentation;


      // ClientServerModelData 
      foreach (IClientServerModelData item in source.ClientServerModelData)
      {
        // ClientServerModelData entries are cloned one by one, like the other lists.
        dest.ClientServerModelData.AddElement(CloneIClientServerModelData(item));
      }
      foreach (var item in dest.ClientServerModelData)
      {
      }
      

      // The SD flags are plain bools and are copied directly.
      dest.SDServerModelsActive = source.SDServerModelsActive;
      dest.SDServerModelsProvideServiceAtMeasurementStart = source.SDServerModelsProvideServiceAtMeasurementStart;
      dest.SDClientServerModelsActive = source.SDClientServerModelsActive;
      dest.SDClientServerModelsRequestServiceAtMeasurementStart = source.SDClientServerModelsRequestServiceAtMeasurementStart;
      
    }
    #endregion


    #region MergeIParticipant
    /// <summary>
    /// Method called to handle the merge of two (possibly empty) IParticipant objects.    
    /// </summary>
    /// <param name="path"> a string that gives a hint of the position in the model</param>
    /// <param name="parent"> the parent model object such as a service or a participant</param>
    /// <param name="original">the participant as it is in the original model</param>
    /// <param name="incoming">the partcipant as it is delivered from the other branch</param>
    /// <param name="local"> the participant as it is locally modified</param>
    /// <param name="conflictHandler"> the conflicthandler that gives feedback to the user about the automatically executed actions of the merge</param>
    /// <returns>the result of the merge</returns>
    protected virtual Tuple<MergeResult, IParticipant> MergeIParticipant(string path, IFBModelObject parent, IParticipant original, IParticipant incoming, IParticipant local, IConflictHandler conflictHandler)
    {
      MergeResult mergeresult = MergeResult.RemovedLocalAndIncoming; // the default this it is removed
      // As with services, a new participant receives the merge so the three inputs stay untouched.
      IParticipant tmpIParticipant = GeneralApiModelFactory.CreateParticipant(); // create a new object for the merge, this is crucial to not overwite things again
      MergeResult subMergeResult = MergeResult.RemovedLocalAndIncoming;

      subMergeResult = MergePropertiesForIParticipant(path, parent, original, incoming, local, tmpIParticipant, conflictHandler);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      return new Tuple<MergeResult, IParticipant>(mergeresult, tmpIParticipant);
    }

    /// <summary>
    /// A method called by the merge logic of a IParticipant, merges all properties
    /// we need to handle attributes with a simple merge, also merging the lists (merge logic is given by calling the base methods)
    /// We need to handle path references (as we use strings as references to make the merge logic easier)      
    /// </summary>
    /// <param name="path">a hint to the path in the model</param>
    /// <param name="parent">the parent BFModelObject such as a IService or IParticipant </param>
    /// <param name="original">the element from the original model (or null, if the element was added in the incoming/local model) </param>
    /// <param name="incoming"> the element that is different in one of the modifications (incoming or local)</param>
    /// <param name="local"> the element from the local modifications </param>
    /// <param name="conflictHandler">the conflicthandler that records any actions made in background without the user' importance</param>
    /// <returns>the result of the merge, if it deletes a reference and resets it or something, that is also noted.</returns>
    protected virtual MergeResult MergePropertiesForIParticipant(string path, IFBModelObject parent, IParticipant original, IParticipant incoming, IParticipant local, IParticipant merged, IConflictHandler conflictHandler)
    {
      MergeResult mergeresult = MergeResult.RemovedLocalAndIncoming; // defserve tmpdeafult value
      MergeResult subMergeResult = mergeresult;

      #region 1. overload Properties
      {
        // Participants merge the IFunctionBusObject base properties, not the ICommunicationObject
        // ones used for services.
        subMergeResult = MergePropertiesForIFunctionBusObject(path, parent, original, incoming, local, merged, conflictHandler);
        UpdateOverallResult(ref mergeresult, subMergeResult);
      }
      #endregion

      #region 2. decide on behaviour if object was deleted

      // set the IFEPs


      List<Action> actionlist1 = mActions; // we need to shadow mActions as the new action must not somehow return to mActions
      List<string> mergedAssignedFEPsRefList = new List<string>();

      // The FEP list is merged as path strings into mergedAssignedFEPsRefList; merged.AssignedFEPs
      // is filled only later, when the queued actions run.
      subMergeResult = MergePathLists<IFunctionalEndPoint>(original.AssignedFEPs, incoming.AssignedFEPs, local.AssignedFEPs, mergedAssignedFEPsRefList, merged, conflictHandler,
                                                           GeneralApiModelFactory.CreateFunctionalEndPointList, MergeIFunctionalEndPoint);
      foreach (string mergedAssignedFEPsRef in mergedAssignedFEPsRefList)
      {
        // A fresh local per iteration is required: under the C# compiler used with .NET Framework
        // 4.0, capturing the foreach variable itself would make every queued delegate see the last
        // reference in the list.
        string assignedFEPRef = mergedAssignedFEPsRef;
        actionlist1.Add(
          delegate()
          {
            // Unresolvable FEP paths are skipped instead of adding null, so the merged list can
            // end up shorter than mergedAssignedFEPsRefList.
            IFunctionalEndPoint tmpref = mObjectsFromPath.Resolve<IFunctionalEndPoint>(assignedFEPRef, merged, "Property 'AssignedFEP'", mValidationIssues);
            if (tmpref != null)
            {
              merged.AssignedFEPs.AddElement(tmpref);
            }

          }
        );
      }
      UpdateOverallResult(ref mergeresult, subMergeResult);

      // set the IParticpants
      List<Action> actionlist = mActions; // we need to shadow mActions as the new action must not somehow return to mActions
      List<string> mergedSubParticipantsRefList = new List<string>();

      // Sub-participants are references to participants defined elsewhere, so they are merged by
      // path and re-linked later instead of being cloned here.
      subMergeResult = MergePathLists<IParticipant>(original.SubParticipants, incoming.SubParticipants, local.SubParticipants, mergedSubParticipantsRefList, merged, conflictHandler,
                                                           GeneralApiModelFactory.CreateParticipantList, MergeIParticipant);
      foreach (string mergedSubParticipantsRef in mergedSubParticipantsRefList)
      {
        // Same per-iteration copy as for the FEPs, so each delegate resolves its own
        // sub-participant path.
        string subParticipantRef = mergedSubParticipantsRef;
        actionlist.Add(
          delegate()
          {
            // An unresolvable sub-participant path adds nothing; the issue is left to
            // mValidationIssues.
            IParticipant tmpref = mObjectsFromPath.Resolve<IParticipant>(subParticipantRef, merged, "Property 'SubParticipant'", mValidationIssues);
            if (tmpref != null)
            {
              merged.SubParticipants.AddElement(tmpref);
            }

          }
        );
      }
      UpdateOverallResult(ref mergeresult, subMergeResult);

      #endregion
      

      #region Provider overload
      {
        DefinitionProvider tmp = merged.Provider;
        // Provider is merged as one value; a conflict is reported under path + ".Provider".
        subMergeResult = MergeSimpleProperty(original.Provider, incoming.Provider, local.Provider, ref tmp, merged, path + ".Provider", conflictHandler);
        merged.Provider = tmp;
        UpdateOverallResult(ref mergeresult, subMergeResult);
      }

      // AdditionalInfo entries are cloned, compared and merged with the AdditionalInfo helpers.
      subMergeResult = MergeSimpleLists<IProviderSpecificInfo>(original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler,
                                                             GeneralApiModelFactory.CreateProviderSpecificInfoList, CloneAdditionalInfoObject, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      foreach (IProviderSpecificInfo info in merged.AdditionalInfo)
      {
      }
      #endregion

      return mergeresult;
    }


    /// <summary>
    /// Clones a IParticipant - this is needed if an object is added to the model (but correct because the path references need to be resolved, which is a more complex thing)
    /// </summary>
    /// <param name="obj">the base</param>
    /// <returns></returns>
    protected IParticipant CloneIParticipant(IParticipant obj) // CLONE method : to enable the creation of deep copies of an object. Note that the references need to be repaired at the end of merge.
    {

      if (obj == null)
      {
        return null;
      }

      IParticipant clonedIParticipant = GeneralApiModelFactory.CreateParticipant();

      CopyPropertiesForIParticipant(obj, clonedIParticipant);
      return clonedIParticipant;

    }

    /// <summary>
    /// Copies the properties of one object to the other
    /// </summary>
    /// <param name="source">the source</param>
    /// <param name="dest">the destination</param>
    protected void CopyPropertiesForIParticipant(IParticipant source, IParticipant dest)
    {
      // The base properties are copied first; the reference lists are filled later by the queued
      // actions.
      CopyPropertiesForIFunctionBusObject(source, dest);


      //path refs: may not be resolvable at this point
      List<Action> actions = mActions; // we need to shadow mActions as the new action must not somehow return to mActions

      foreach (IFunctionalEndPoint item in source.AssignedFEPs)
      {
        // Only the path is captured, not item, so the clone never keeps a reference into the
        // source model.
        string elementPath = item.Path;
        actions.Add(
            delegate()
            {
              // AssignedFEPs on dest stays empty until the deferred actions run; code reading the
              // clone before then sees no FEPs.
              IFunctionalEndPoint tmpref = mObjectsFromPath.Resolve<IFunctionalEndPoint>(elementPath, dest, "Property 'AssignedFEP'", mValidationIssues);
              if (tmpref != null)
              {
                dest.AssignedFEPs.AddElement(tmpref);
              }
          

            }
        );
      }


      actions = mActions; // we need to shadow mActions as the new action must not somehow return to mActions
      foreach (IParticipant item in source.SubParticipants)
      {
        // A separate copy of the path for each iteration keeps each delegate bound to its own
        // sub-participant.
        string elementPath = item.Path;
        actions.Add(
            delegate()
            {
              IParticipant tmpref = mObjectsFromPath.Resolve<IParticipant>(elementPath, dest, "Property 'SubParticipant'", mValidationIssues);
              if (tmpref != null)
              {
                dest.SubParticipants.AddElement(tmpref);
              }

            }
        );

      }

      // Provider is copied directly; AdditionalInfo entries are deep-cloned.
      dest.Provider = source.Provider;
      foreach (IProviderSpecificInfo info in source.AdditionalInfo)
      {
        IProviderSpecificInfo clonedProvidorSpecificInfo = CloneAdditionalInfoObject(info);

        // Entries for which CloneAdditionalInfoObject returns null are dropped, so dest may have
        // fewer entries than source.
        if (clonedProvidorSpecificInfo != null)
        {
          dest.AdditionalInfo.AddElement(clonedProvidorSpecificInfo);
        }
      }

    }
    #endregion 
    #region merge INamespace
    /// <summary>
    /// Method called to handle the merge of two (possibly empty) INamespace objects.
    /// </summary>
    /// <param name="path"> a string that gives a hint of the position in the model</param>
    /// <param name="parent"> the parent model object such as a namespace or a library</param>
    /// <param name="original">the namespace as it is in the original model</param>
    /// <param name="incoming">the namespace as it is delivered from the other branch</param>
    /// <param name="local"> the namespace as it is locally modified</param>
    /// <param name="conflictHandler"> the conflicthandler that gives feedback to the user about the automatically executed actions of the merge</param>
    /// <returns>the result of the merge</returns>
    protected virtual Tuple<MergeResult, INamespace> MergeINamespace(string path, IFBModelObject parent, INamespace original, INamespace incoming, INamespace local, IConflictHandler conflictHandler)
    {
      MergeResult mergeresult = MergeResult.RemovedLocalAndIncoming; // the default this it is removed
      // A new namespace holds the merge result, so the inputs are never written to.
      INamespace tmpINamespace = GeneralApiModelFactory.CreateNamespace(); // create a new object for the merge, this is crucial to not overwite things again
      MergeResult subMergeResult = MergeResult.RemovedLocalAndIncoming;

      // MergePropertiesForINamespace does all the merging; this method only wraps the result with
      // the new object.
      subMergeResult = MergePropertiesForINamespace(path, parent, original, incoming, local, tmpINamespace, conflictHandler);
      UpdateOverallResult(ref mergeresult, subMergeResult);
      return new Tuple<MergeResult, INamespace>(mergeresult, tmpINamespace);
    }
    #endregion

  }
}
