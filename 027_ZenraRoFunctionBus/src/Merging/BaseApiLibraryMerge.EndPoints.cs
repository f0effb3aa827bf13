using System;
using System.Linq;
using ZenraRo.FunctionBus;
using FBEditing = ZenraRo.FunctionBus.Editing;
using ZenraRo.FunctionBus.Persistency.Helpers;

namespace ZenraRo.FunctionBus.Merging
{
    /// <summary>
    /// Implements the difference and merge algorithm for the types within <see cref="BaseApi"/>.
    /// </summary>
    public partial class BaseApiLibraryMerge : LibraryMergeImplBase
    {
        /// <summary>
        /// Merge implementation based on declared type.
        /// </summary>
        protected virtual Tuple<MergeResult, FBEditing.IFunctionalEndPoint> MergeIFunctionalEndPoint( string path, IFBModelObject parent, FBEditing.IFunctionalEndPoint original, FBEditing.IFunctionalEndPoint incoming, FBEditing.IFunctionalEndPoint local, IConflictHandler conflictHandler )
        {
            // The generic step settles the trivial outcomes first, such as both sides unchanged or
            // only one side changed. Only when it returns something else does a
            // property-by-property merge on a fresh object follow.
            var result = MergeBaseTypes(path, parent, original, incoming, local, CloneIFunctionalEndPoint, mGeneralApiComparer.CompareBaseIFunctionalEndPoint2, conflictHandler);
            // These three results already carry the final object from the generic step, so they
            // are returned as they are and no subtype merge runs.
            switch( result.Item1 )
            {
                case MergeResult.NoMergeRequired:
                case MergeResult.TakeIncoming:
                case MergeResult.TakeLocal:
                    return result;
            }

            // find most specific merge method
            if( original is FBEditing.IPDUFEP )
            {
                // The subtype result is rewrapped because a tuple of the derived type does not
                // convert to a tuple of IFunctionalEndPoint.
                var subTypeResult = MergeIPDUFEP( path, parent, (FBEditing.IPDUFEP)original, (FBEditing.IPDUFEP)incoming, (FBEditing.IPDUFEP)local, conflictHandler );
                return new Tuple<MergeResult, FBEditing.IFunctionalEndPoint>( subTypeResult.Item1, subTypeResult.Item2 );
            }
            if( original is FBEditing.IServiceFEP )
            {
                var subTypeResult = MergeIServiceFEP( path, parent, (FBEditing.IServiceFEP)original, (FBEditing.IServiceFEP)incoming, (FBEditing.IServiceFEP)local, conflictHandler );
                return new Tuple<MergeResult, FBEditing.IFunctionalEndPoint>( subTypeResult.Item1, subTypeResult.Item2 );
            }
            if( original is FBEditing.IFieldFEP )
            {
                var subTypeResult = MergeIFieldFEP( path, parent, (FBEditing.IFieldFEP)original, (FBEditing.IFieldFEP)incoming, (FBEditing.IFieldFEP)local, conflictHandler );
                return new Tuple<MergeResult, FBEditing.IFunctionalEndPoint>( subTypeResult.Item1, subTypeResult.Item2 );
            }
            if( original is FBEditing.ISignalFEP )
            {
                var subTypeResult = MergeISignalFEP( path, parent, (FBEditing.ISignalFEP)original, (FBEditing.ISignalFEP)incoming, (FBEditing.ISignalFEP)local, conflictHandler );
                return new Tuple<MergeResult, FBEditing.IFunctionalEndPoint>( subTypeResult.Item1, subTypeResult.Item2 );
            }
            if( original is FBEditing.IFunctionFEP )
            {
                var subTypeResult = MergeIFunctionFEP( path, parent, (FBEditing.IFunctionFEP)original, (FBEditing.IFunctionFEP)incoming, (FBEditing.IFunctionFEP)local, conflictHandler );
                return new Tuple<MergeResult, FBEditing.IFunctionalEndPoint>( subTypeResult.Item1, subTypeResult.Item2 );
            }

            // default behaviour
            return new Tuple<MergeResult, FBEditing.IFunctionalEndPoint>( MergeResult.TakeLocal, CloneIFunctionalEndPoint( local ) );
        }

        /// <summary>
        /// Merges properties of "<paramref name="merged"/>" that have properties defined for type "IFunctionalEndPoint" and all inherited types.
        /// </summary>
        /// <param name="path">The path of the current element.</param>
        /// <param name="parent">Specifies the parent object for "merged" (applies to <see cref="FBEditing.IEditableObject.Parent"/>).</param>
        /// <param name="original">Specifies the merge base object.</param>
        /// <param name="incoming">Specifies the merge source object.</param>
        /// <param name="local">Specifies the merge target object.</param>
        /// <param name="merged">Specifies the merge output object.</param>
        /// <param name="conflictHandler">The implementation for handling conflicts.</param>
        protected virtual MergeResult MergePropertiesForIFunctionalEndPoint( string path, IFBModelObject parent, FBEditing.IFunctionalEndPoint original, FBEditing.IFunctionalEndPoint incoming, FBEditing.IFunctionalEndPoint local, FBEditing.IFunctionalEndPoint merged, IConflictHandler conflictHandler )
        {
            var result = MergeResult.NoMergeRequired;
            MergeResult mergeResult = MergeResult.NoMergeRequired;

            // merge property 'IFunctionBusObject.*' in base type
            mergeResult = MergePropertiesForIFunctionBusObject( path, parent, original, incoming, local, merged, conflictHandler );
            // The overall result accumulates across properties, so one conflicting property
            // affects the result of the whole endpoint even if the others merge cleanly.
            UpdateOverallResult( ref result, mergeResult );

            // merge 'state' property
            var mergedState = merged.State;
            // The current value of merged is passed in by ref so the helper can keep it when it
            // does not assign one. The written-back value is then stored on merged.
            mergeResult = MergeSimpleProperty( original.State, incoming.State, local.State, ref mergedState, merged, path + ".State", conflictHandler );
            merged.State = mergedState;
            UpdateOverallResult( ref result, mergeResult );

            // merge collection 'additionalInfo'
            mergeResult = MergeSimpleLists( original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler, FBEditing.GeneralApiModelFactory.CreateProviderSpecificInfoList, CloneAdditionalInfoObject, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects );
            UpdateOverallResult( ref result, mergeResult );

            // merge 'provider' property
            var mergedProvider = merged.Provider;
            mergeResult = MergeSimpleProperty( original.Provider, incoming.Provider, local.Provider, ref mergedProvider, merged, path + ".Provider", conflictHandler );
            merged.Provider = mergedProvider;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'isInTool' property
            var mergedIsInTool = merged.IsInTool;
            mergeResult = MergeSimpleProperty( original.IsInTool, incoming.IsInTool, local.IsInTool, ref mergedIsInTool, merged, path + ".IsInTool", conflictHandler );
            merged.IsInTool = mergedIsInTool;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'isActive' property
            var mergedIsActive = merged.IsActive;
            mergeResult = MergeSimpleProperty( original.IsActive, incoming.IsActive, local.IsActive, ref mergedIsActive, merged, path + ".IsActive", conflictHandler );
            merged.IsActive = mergedIsActive;
            UpdateOverallResult( ref result, mergeResult );

            return result;
        }

        /// <summary>
        /// Used to create a deep copy of an object.
        /// </summary>
        protected FBEditing.IFunctionalEndPoint CloneIFunctionalEndPoint( FBEditing.IFunctionalEndPoint obj )
        {
            // A null input gives null, so a missing endpoint stays missing in the copy.
            if( obj == null ) return null;

            // The order of these checks matters if an object implements more than one subtype
            // interface: the first match decides which copy runs. It mirrors the order in
            // MergeIFunctionalEndPoint.
            if( obj is FBEditing.IPDUFEP )
                return CloneIPDUFEP( (FBEditing.IPDUFEP)obj );
            if( obj is FBEditing.IServiceFEP )
                return CloneIServiceFEP( (FBEditing.IServiceFEP)obj );
            if( obj is FBEditing.IFieldFEP )
                return CloneIFieldFEP( (FBEditing.IFieldFEP)obj );
            if( obj is FBEditing.ISignalFEP )
                return CloneISignalFEP( (FBEditing.ISignalFEP)obj );
            if( obj is FBEditing.IFunctionFEP )
                return CloneIFunctionFEP( (FBEditing.IFunctionFEP)obj );

            // Kinds not listed above are not copied, and null is returned. Note that the default
            // branch of the merge passes its result through this method.
            return null;
        }

        /// <summary>
        /// Copies the properties from "<paramref name="source"/>"that have properties defined for type "IFunctionalEndPoint" and all inherited types.
        /// </summary>
        /// <param name="source">Specifies the source object to copy.</param>
        /// <param name="dest">Specifies the target object.</param>
        protected void CopyPropertiesForIFunctionalEndPoint( FBEditing.IFunctionalEndPoint source, FBEditing.IFunctionalEndPoint dest )
        {
            // copy all properties for base type 'IFunctionBusObject'
            CopyPropertiesForIFunctionBusObject( source, dest );

            // This copies scalars directly. The list elements are cloned one by one so the copy
            // shares no child objects with the source.
            dest.State = source.State;
            foreach( var child in source.AdditionalInfo )
            {
                var childClone = CloneAdditionalInfoObject( child );
                // A child whose clone is null is left out, so the copied list can be shorter than
                // the source list.
                if( childClone != null )
                    dest.AdditionalInfo.AddElement( childClone );
            }
            dest.Provider = source.Provider;
            dest.IsInTool = source.IsInTool;
            dest.IsActive = source.IsActive;
        }

        /// <summary>
        /// Merge implementation for type "IPDUFEP".
        /// </summary>
        protected virtual Tuple<MergeResult, FBEditing.IPDUFEP> MergeIPDUFEP( string path, IFBModelObject parent, FBEditing.IPDUFEP original, FBEditing.IPDUFEP incoming, FBEditing.IPDUFEP local, IConflictHandler conflictHandler )
        {
            // The merged endpoint is always a newly built object. None of the three inputs is
            // modified or reused as the output.
            MergeResult resultMergeCaller = MergeResult.NoMergeRequired;

            var merged = FBEditing.GeneralApiModelFactory.CreatePDUFEP();
            MergeResult mergeResult = MergeResult.NoMergeRequired;
            mergeResult = MergePropertiesForIPDUFEP( path, parent, original, incoming, local, merged, conflictHandler );
            UpdateOverallResult( ref resultMergeCaller, mergeResult );

            return new Tuple<MergeResult, FBEditing.IPDUFEP>( resultMergeCaller, merged );
        }

        /// <summary>
        /// Merges properties of "<paramref name="merged"/>" that have properties defined for type "IPDUFEP" and all inherited types.
        /// </summary>
        /// <param name="path">The path of the current element.</param>
        /// <param name="parent">Specifies the parent object for "merged" (applies to <see cref="FBEditing.IEditableObject.Parent"/>).</param>
        /// <param name="original">Specifies the merge base object.</param>
        /// <param name="incoming">Specifies the merge source object.</param>
        /// <param name="local">Specifies the merge target object.</param>
        /// <param name="merged">Specifies the merge output object.</param>
        /// <param name="conflictHandler">The implementation for handling conflicts.</param>
        protected virtual MergeResult MergePropertiesForIPDUFEP( string path, IFBModelObject parent, FBEditing.IPDUFEP original, FBEditing.IPDUFEP incoming, FBEditing.IPDUFEP local, FBEditing.IPDUFEP merged, IConflictHandler conflictHandler )
        {
            var result = MergeResult.NoMergeRequired;
            MergeResult mergeResult = MergeResult.NoMergeRequired;

            // merge property 'IFunctionalEndPoint.*' in base type
            mergeResult = MergePropertiesForIFunctionalEndPoint( path, parent, original, incoming, local, merged, conflictHandler );
            UpdateOverallResult( ref result, mergeResult );

            // merge 'dataType' property
            FBEditing.ISemanticDataType mergedDataType = merged.DataType;
            // DataType is a nested model object, not a simple value. It is therefore merged
            // recursively with its own clone, compare and merge functions, and the result comes
            // back through an out value.
            mergeResult = MergeFBProperty( original.DataType, incoming.DataType, local.DataType, out mergedDataType, merged, path + ".DataType", conflictHandler,
                CloneISemanticDataType, mGeneralApiComparer.CompareBaseISemanticDataType, MergeISemanticDataType );
                merged.DataType = mergedDataType;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'signalTxValueRepresentation' property
            var mergedSignalTxValueRepresentation = merged.SignalTxValueRepresentation;
            mergeResult = MergeSimpleProperty( original.SignalTxValueRepresentation, incoming.SignalTxValueRepresentation, local.SignalTxValueRepresentation, ref mergedSignalTxValueRepresentation, merged, path + ".SignalTxValueRepresentation", conflictHandler );
            merged.SignalTxValueRepresentation = mergedSignalTxValueRepresentation;
            UpdateOverallResult( ref result, mergeResult );

            // merge collection 'initialValues'
            mergeResult = MergeSimpleLists( original.InitialValues, incoming.InitialValues, local.InitialValues, merged.InitialValues, merged, path + ".InitialValues[{0}]", conflictHandler, FBEditing.GeneralApiModelFactory.CreateInitialValueList, CloneIInitialValue, mGeneralApiComparer.CompareBaseIInitialValue2, MergeIInitialValue );
            UpdateOverallResult( ref result, mergeResult );

            return result;
        }

        /// <summary>
        /// Used to create a deep copy of an object.
        /// </summary>
        protected FBEditing.IPDUFEP CloneIPDUFEP( FBEditing.IPDUFEP obj )
        {
            if( obj == null ) return null;

            // A fresh factory object is filled through the copy routine, so the clone is separate
            // from the source, including its nested data type and list elements.
            var clone = FBEditing.GeneralApiModelFactory.CreatePDUFEP();
            CopyPropertiesForIPDUFEP( obj, clone );

            return clone;
        }

        /// <summary>
        /// Copies the properties from "<paramref name="source"/>"that have properties defined for type "IPDUFEP" and all inherited types.
        /// </summary>
        /// <param name="source">Specifies the source object to copy.</param>
        /// <param name="dest">Specifies the target object.</param>
        protected void CopyPropertiesForIPDUFEP( FBEditing.IPDUFEP source, FBEditing.IPDUFEP dest )
        {
            // copy all properties for base type 'IFunctionalEndPoint'
            CopyPropertiesForIFunctionalEndPoint( source, dest );

            // The data type is cloned rather than assigned, so the copy does not share the nested
            // object with the source.
            dest.DataType = CloneISemanticDataType( source.DataType );
            dest.SignalTxValueRepresentation = source.SignalTxValueRepresentation;
            foreach( var child in source.InitialValues )
            {
                // Unlike AdditionalInfo, a null clone here is added as is and not filtered out.
                dest.InitialValues.AddElement( CloneIInitialValue( child ) );
            }
        }

        /// <summary>
        /// Merge implementation for type "IServiceFEP".
        /// </summary>
        protected virtual Tuple<MergeResult, FBEditing.IServiceFEP> MergeIServiceFEP( string path, IFBModelObject parent, FBEditing.IServiceFEP original, FBEditing.IServiceFEP incoming, FBEditing.IServiceFEP local, IConflictHandler conflictHandler )
        {
            MergeResult resultMergeCaller = MergeResult.NoMergeRequired;

            // As with the other subtypes, output goes to a new object built by the factory.
            var merged = FBEditing.GeneralApiModelFactory.CreateServiceFEP();
            MergeResult mergeResult = MergeResult.NoMergeRequired;
            mergeResult = MergePropertiesForIServiceFEP( path, parent, original, incoming, local, merged, conflictHandler );
            UpdateOverallResult( ref resultMergeCaller, mergeResult );

            return new Tuple<MergeResult, FBEditing.IServiceFEP>( resultMergeCaller, merged );
        }

        /// <summary>
        /// Merges properties of "<paramref name="merged"/>" that have properties defined for type "IServiceFEP" and all inherited types.
        /// </summary>
        /// <param name="path">The path of the current element.</param>
        /// <param name="parent">Specifies the parent object for "merged" (applies to <see cref="FBEditing.IEditableObject.Parent"/>).</param>
        /// <param name="original">Specifies the merge base object.</param>
        /// <param name="incoming">Specifies the merge source object.</param>
        /// <param name="local">Specifies the merge target object.</param>
        /// <param name="merged">Specifies the merge output object.</param>
        /// <param name="conflictHandler">The implementation for handling conflicts.</param>
        protected virtual MergeResult MergePropertiesForIServiceFEP( string path, IFBModelObject parent, FBEditing.IServiceFEP original, FBEditing.IServiceFEP incoming, FBEditing.IServiceFEP local, FBEditing.IServiceFEP merged, IConflictHandler conflictHandler )
        {
            var result = MergeResult.NoMergeRequired;
            MergeResult mergeResult = MergeResult.NoMergeRequired;

            // merge property 'IFunctionalEndPoint.*' in base type
            mergeResult = MergePropertiesForIFunctionalEndPoint( path, parent, original, incoming, local, merged, conflictHandler );
            UpdateOverallResult( ref result, mergeResult );

            // merge 'inParamsValueRepresentation' property
            var mergedInParamsValueRepresentation = merged.InParamsValueRepresentation;
            mergeResult = MergeSimpleProperty( original.InParamsValueRepresentation, incoming.InParamsValueRepresentation, local.InParamsValueRepresentation, ref mergedInParamsValueRepresentation, merged, path + ".InParamsValueRepresentation", conflictHandler );
            merged.InParamsValueRepresentation = mergedInParamsValueRepresentation;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'outParamsValueRepresentation' property
            var mergedOutParamsValueRepresentation = merged.OutParamsValueRepresentation;
            mergeResult = MergeSimpleProperty( original.OutParamsValueRepresentation, incoming.OutParamsValueRepresentation, local.OutParamsValueRepresentation, ref mergedOutParamsValueRepresentation, merged, path + ".OutParamsValueRepresentation", conflictHandler );
            merged.OutParamsValueRepresentation = mergedOutParamsValueRepresentation;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'defaultParamsValueRepresentation' property
            var mergedDefaultParamsValueRepresentation = merged.DefaultParamsValueRepresentation;
            mergeResult = MergeSimpleProperty( original.DefaultParamsValueRepresentation, incoming.DefaultParamsValueRepresentation, local.DefaultParamsValueRepresentation, ref mergedDefaultParamsValueRepresentation, merged, path + ".DefaultParamsValueRepresentation", conflictHandler );
            merged.DefaultParamsValueRepresentation = mergedDefaultParamsValueRepresentation;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'txValueRepresentation' property
            var mergedTxValueRepresentation = merged.TxValueRepresentation;
            mergeResult = MergeSimpleProperty( original.TxValueRepresentation, incoming.TxValueRepresentation, local.TxValueRepresentation, ref mergedTxValueRepresentation, merged, path + ".TxValueRepresentation", conflictHandler );
            merged.TxValueRepresentation = mergedTxValueRepresentation;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'sDModelActive' property
            var mergedSDModelActive = merged.SDModelActive;
            // Each flag is merged on its own, so one side can change SDModelActive while the other
            // changes InheritSDModelParameters without a conflict.
            mergeResult = MergeSimpleProperty( original.SDModelActive, incoming.SDModelActive, local.SDModelActive, ref mergedSDModelActive, merged, path + ".SDModelActive", conflictHandler );
            merged.SDModelActive = mergedSDModelActive;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'sDModelProvideServiceAtMeasurementStart' property
            var mergedSDModelProvideServiceAtMeasurementStart = merged.SDModelProvideServiceAtMeasurementStart;
            mergeResult = MergeSimpleProperty( original.SDModelProvideServiceAtMeasurementStart, incoming.SDModelProvideServiceAtMeasurementStart, local.SDModelProvideServiceAtMeasurementStart, ref mergedSDModelProvideServiceAtMeasurementStart, merged, path + ".SDModelProvideServiceAtMeasurementStart", conflictHandler );
            merged.SDModelProvideServiceAtMeasurementStart = mergedSDModelProvideServiceAtMeasurementStart;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'inheritSDModelParameters' property
            var mergedInheritSDModelParameters = merged.InheritSDModelParameters;
            mergeResult = MergeSimpleProperty( original.InheritSDModelParameters, incoming.InheritSDModelParameters, local.InheritSDModelParameters, ref mergedInheritSDModelParameters, merged, path + ".InheritSDModelParameters", conflictHandler );
            merged.InheritSDModelParameters = mergedInheritSDModelParameters;
            UpdateOverallResult( ref result, mergeResult );

            return result;
        }

        /// <summary>
        /// Used to create a deep copy of an object.
        /// </summary>
        protected FBEditing.IServiceFEP CloneIServiceFEP( FBEditing.IServiceFEP obj )
        {
            if( obj == null ) return null;

            var clone = FBEditing.GeneralApiModelFactory.CreateServiceFEP();
            CopyPropertiesForIServiceFEP( obj, clone );

            return clone;
        }

        /// <summary>
        /// Copies the properties from "<paramref name="source"/>"that have properties defined for type "IServiceFEP" and all inherited types.
        /// </summary>
        /// <param name="source">Specifies the source object to copy.</param>
        /// <param name="dest">Specifies the target object.</param>
        protected void CopyPropertiesForIServiceFEP( FBEditing.IServiceFEP source, FBEditing.IServiceFEP dest )
        {
            // copy all properties for base type 'IFunctionalEndPoint'
            CopyPropertiesForIFunctionalEndPoint( source, dest );

            // All service-specific properties are plain values, so direct assignment already gives
            // a deep copy at this level.
            dest.InParamsValueRepresentation = source.InParamsValueRepresentation;
            dest.OutParamsValueRepresentation = source.OutParamsValueRepresentation;
            dest.DefaultParamsValueRepresentation = source.DefaultParamsValueRepresentation;
            dest.TxValueRepresentation = source.TxValueRepresentation;
            dest.SDModelActive = source.SDModelActive;
            dest.SDModelProvideServiceAtMeasurementStart = source.SDModelProvideServiceAtMeasurementStart;
            dest.InheritSDModelParameters = source.InheritSDModelParameters;
        }

        /// <summary>
        /// Merge implementation for type "IClientServerModelData".
        /// </summary>
        protected virtual Tuple<MergeResult, FBEditing.IClientServerModelData> MergeIClientServerModelData( string path, IFBModelObject parent, FBEditing.IClientServerModelData original, FBEditing.IClientServerModelData incoming, FBEditing.IClientServerModelData local, IConflictHandler conflictHandler )
        {
            MergeResult resultMergeCaller = MergeResult.NoMergeRequired;

            // The client-server link is merged into a new object. Its endpoint references are
            // filled in later by the queued actions.
            var merged = FBEditing.GeneralApiModelFactory.CreateClientServerModelData();
            MergeResult mergeResult = MergeResult.NoMergeRequired;
            mergeResult = MergePropertiesForIClientServerModelData( path, parent, original, incoming, local, merged, conflictHandler );
            UpdateOverallResult( ref resultMergeCaller, mergeResult );

            return new Tuple<MergeResult, FBEditing.IClientServerModelData>( resultMergeCaller, merged );
        }

        /// <summary>
        /// Merges properties of "<paramref name="merged"/>" that have properties defined for type "IClientServerModelData" and all inherited types.
        /// </summary>
        /// <param name="path">The path of the current element.</param>
        /// <param name="parent">Specifies the parent object for "merged" (applies to <see cref="FBEditing.IEditableObject.Parent"/>).</param>
        /// <param name="original">Specifies the merge base object.</param>
        /// <param name="incoming">Specifies the merge source object.</param>
        /// <param name="local">Specifies the merge target object.</param>
        /// <param name="merged">Specifies the merge output object.</param>
        /// <param name="conflictHandler">The implementation for handling conflicts.</param>
        protected virtual MergeResult MergePropertiesForIClientServerModelData( string path, IFBModelObject parent, FBEditing.IClientServerModelData original, FBEditing.IClientServerModelData incoming, FBEditing.IClientServerModelData local, FBEditing.IClientServerModelData merged, IConflictHandler conflictHandler )
        {
            var result = MergeResult.NoMergeRequired;
            MergeResult mergeResult = MergeResult.NoMergeRequired;

            // merge object reference 'clientFEP'
            string mergedClientFEPRef;
            // Endpoint references are compared and merged as paths, not as object identity,
            // because the three versions come from separate models.
            mergeResult = MergePathReferences( original.ClientFEP, incoming.ClientFEP, local.ClientFEP, out mergedClientFEPRef, path + ".ClientFEP", merged, conflictHandler );
            // A null merged path means both sides agree the reference is unset, or the merge chose
            // an unset side, so the property is cleared at once and no deferred resolution is
            // queued.
            if (mergedClientFEPRef == null)
            {
                merged.ClientFEP = null;
            }
            else
            {
                // The reference is resolved later, not here, because the target endpoint may not
                // exist in the merged model yet; queued actions run after all objects are built,
                // so the lambda captures the merged path and object.
                mActions.Add(() => {
                        var adaptedObject = mObjectsFromPath.Resolve<FBEditing.IServiceFEP>(mergedClientFEPRef, merged, "Property 'ClientFEP'", mValidationIssues);
                        merged.ClientFEP = adaptedObject;
                    }
                );
            }
            UpdateOverallResult( ref result, mergeResult );

            // merge object reference 'serverFEP'
            string mergedServerFEPRef;
            mergeResult = MergePathReferences( original.ServerFEP, incoming.ServerFEP, local.ServerFEP, out mergedServerFEPRef, path + ".ServerFEP", merged, conflictHandler );
            if (mergedServerFEPRef == null)
            {
                merged.ServerFEP = null;
            }
            else
            {
                // Same deferral as for ClientFEP: the server endpoint is looked up by path only
                // after the whole merged tree exists, and any resolution problem is recorded in
                // the validation issues under "Property 'ServerFEP'".
                mActions.Add(() => {
                        var adaptedObject = mObjectsFromPath.Resolve<FBEditing.IServiceFEP>(mergedServerFEPRef, merged, "Property 'ServerFEP'", mValidationIssues);
                        merged.ServerFEP = adaptedObject;
                    }
                );
            }
            UpdateOverallResult( ref result, mergeResult );

            // merge 'sDModelActive' property
            var mergedSDModelActive = merged.SDModelActive;
            mergeResult = MergeSimpleProperty( original.SDModelActive, incoming.SDModelActive, local.SDModelActive, ref mergedSDModelActive, merged, path + ".SDModelActive", conflictHandler );
            merged.SDModelActive = mergedSDModelActive;
            UpdateOverallResult( ref result, mergeResult );

            // merge 'sDModelRequestServiceAtMeasurementStart' property
            var mergedSDModelRequestServiceAtMeasurementStart = merged.SDModelRequestServiceAtMeasurementStart;
            mergeResult = MergeSimpleProperty( original.SDModelRequestServiceAtMeasurementStart, incoming.SDModelRequestServiceAtMeasurementStart, local.SDModelRequestServiceAtMeasurementStart, ref mergedSDModelRequestServiceAtMeasurementStart, merged, path + ".SDModelRequestServiceAtMeasurementStart", conflictHandler );
            merged.SDModelRequestServiceAtMeasurementStart = mergedSDModelRequestServiceAtMeasurementStart;
            UpdateOverallResult( ref result, mergeResult );

            // merge collection 'additionalInfo'
            mergeResult = MergeSimpleLists( original.AdditionalInfo, incoming.AdditionalInfo, local.AdditionalInfo, merged.AdditionalInfo, merged, path + ".AdditionalInfo[{0}]", conflictHandler, FBEditing.GeneralApiModelFactory.CreateProviderSpecificInfoList, CloneAdditionalInfoObject, mGeneralApiComparer.CompareAdditionalInfoObjects, MergeAdditionalInfoObjects );
            UpdateOverallResult( ref result, mergeResult );

            return result;
        }

        /// <summary>
        /// Used to create a deep copy of an object.
        /// </summary>
        protected FBEditing.IClientServerModelData CloneIClientServerModelData( FBEditing.IClientServerModelData obj )
        {
            if( obj == null ) return null;

            // The clone is filled from the source by the copy routine, with the same null handling
            // as the other clone methods.
            var clone = FBEditing.GeneralApiModelFactory.CreateClientServerModelData();
            CopyPropertiesForIClientServerModelData( obj, clone );

            return clone;
        }
    }
}
