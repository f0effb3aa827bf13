/*
 * Wraps one function bus communication object, given at construction with a role and a side, and
 * exposes it through IFunctionBusCommunicationObjectItem. Most properties forward to the wrapped
 * object or to VSymbolAccessUtils, and each guarded member checks the shared disposed flag first.
 * All and Any test a filter against the object's source endpoints and then its target endpoints.
 * Dispose(true) drops the wrapped reference, so the item cannot be used afterwards.
 */
namespace Vector.SymbolAccess {

	using ZenraRo.FunctionBus;
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Runtime.ExceptionServices;

	internal abstract class VFunctionBusCommunicationObjectItem: IFunctionBusCommunicationObjectItem {

		/// <summary>
		/// Both release paths set this, and every member that reads the wrapped object, the role or
		/// the side checks it through ThrowIfDisposed.
		/// </summary>
		protected bool mIsDisposed;

		private ICommunicationObject mFunctionBusCommunicationObject;

		private VCORole mRole;

		private VCOSide mSide;

		/// <summary>
		/// The fields are assigned before the null check, but a null item still ends in
		/// ArgumentNullException, so no instance with a null object is returned.
		/// </summary>
		public VFunctionBusCommunicationObjectItem(ICommunicationObject item, VCORole role, VCOSide side) {
			this.mIsDisposed = false;
			this.mFunctionBusCommunicationObject = item;
			this.mRole = role;
			this.mSide = side;
			if (item == null) {
				throw new ArgumentNullException("item");
			}
		}

		/// <summary>
		/// Runs on the Dispose(true) path; repeating it only reassigns the same values.
		/// </summary>
		private void ReleaseManaged() {
			this.mFunctionBusCommunicationObject = null;
			this.mIsDisposed = true;
		}

		/// <summary>
		/// Runs on the Dispose(false) path and only marks the item disposed, leaving the wrapped
		/// reference in place.
		/// </summary>
		private void ReleaseUnmanaged() {
			this.mIsDisposed = true;
		}

		private void ThrowIfDisposed() {
			if (this.mIsDisposed) {
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		public virtual string UniqueKey {
			get {
				return "FunctionBus" + "://" + FullyQualifiedName;
			}
		}

		public virtual VSymbolType SymbolType {
			get {
				return VSymbolType.kFunctionBusCommunicationObject;
			}
		}

		public virtual string Name {
			get {
				ThrowIfDisposed();
				return mFunctionBusCommunicationObject.Name;
			}
		}

		public virtual string Comment {
			get {
				ThrowIfDisposed();
				return mFunctionBusCommunicationObject.Comment;
			}
		}

		public virtual Icon Icon {
			get {
				return null;
			}
		}

		public virtual Type InterfaceType {
			get {
				return typeof(IFunctionBusCommunicationObjectItem);
			}
		}

		public virtual bool HasChildren(VSymbolType type) {
			return false;
		}

		public virtual string DisplayName {
			get {
				return Name;
			}
		}

		public virtual string FullyQualifiedName {
			get {
				ThrowIfDisposed();
				return mFunctionBusCommunicationObject.Path;
			}
		}

		public virtual int DisplayId {
			get {
				return 0;
			}
		}

		/// <summary>
		/// The wrapped value is converted to VCOType by a direct cast; UsageType below does the
		/// same with VCOUsageType.
		/// </summary>
		public virtual VCOType ObjectType {
			get {
				ThrowIfDisposed();
				return (VCOType)mFunctionBusCommunicationObject.ObjectType;
			}
		}

		public virtual VCOUsageType UsageType {
			get {
				ThrowIfDisposed();
				return (VCOUsageType)mFunctionBusCommunicationObject.UsageType;
			}
		}

		/// <summary>
		/// Source endpoints are checked before target endpoints, and the first rejected one returns
		/// false; with no endpoints on either side the result is true.
		/// </summary>
		public virtual bool All(IFunctionBusFunctionalEndPointFilter filter) {
			if (filter == null) {
				throw new ArgumentNullException("filter");
			}
			VFunctionBusFunctionalEndPointFilter endPointFilter = filter as VFunctionBusFunctionalEndPointFilter;
			ThrowIfDisposed();
			foreach (IFunctionalEndPoint endPoint in (IEnumerable<IFunctionalEndPoint>)mFunctionBusCommunicationObject.SourceFEPs) {
				if (!endPointFilter.Accept(endPoint)) {
					return false;
				}
			}
			foreach (IFunctionalEndPoint endPoint in (IEnumerable<IFunctionalEndPoint>)mFunctionBusCommunicationObject.TargetFEPs) {
				if (!endPointFilter.Accept(endPoint)) {
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns true at the first endpoint the filter accepts; with no endpoints on either side
		/// the result is false.
		/// </summary>
		public virtual bool Any(IFunctionBusFunctionalEndPointFilter filter) {
			if (filter == null) {
				throw new ArgumentNullException("filter");
			}
			VFunctionBusFunctionalEndPointFilter endPointFilter = filter as VFunctionBusFunctionalEndPointFilter;
			ThrowIfDisposed();
			foreach (IFunctionalEndPoint endPoint in (IEnumerable<IFunctionalEndPoint>)mFunctionBusCommunicationObject.SourceFEPs) {
				if (endPointFilter.Accept(endPoint)) {
					return true;
				}
			}
			foreach (IFunctionalEndPoint endPoint in (IEnumerable<IFunctionalEndPoint>)mFunctionBusCommunicationObject.TargetFEPs) {
				if (endPointFilter.Accept(endPoint)) {
					return true;
				}
			}
			return false;
		}

		public virtual bool IsServiceOriented {
			get {
				ThrowIfDisposed();
				return VSymbolAccessUtils.IsServiceOriented(mFunctionBusCommunicationObject);
			}
		}

		/// <summary>
		/// Role and Side come from the constructor, not from the wrapped object, but they are still
		/// refused after disposal.
		/// </summary>
		public virtual VCORole Role {
			get {
				ThrowIfDisposed();
				return mRole;
			}
		}

		public virtual VCOSide Side {
			get {
				ThrowIfDisposed();
				return mSide;
			}
		}

		public virtual bool IsFieldOriented {
			get {
				ThrowIfDisposed();
				return VSymbolAccessUtils.IsFieldOriented(mFunctionBusCommunicationObject);
			}
		}

		public virtual bool IsMappedSemanticSignal {
			get {
				ThrowIfDisposed();
				return VSymbolAccessUtils.IsMappedSemanticSignal(mFunctionBusCommunicationObject);
			}
		}

		/// <summary>
		/// Unlike the properties, this has no disposal check, so after Dispose(true) it returns
		/// null.
		/// </summary>
		internal virtual ICommunicationObject GetFunctionBusCommunicationObject() {
			return this.mFunctionBusCommunicationObject;
		}

		/// <summary>
		/// true means release the managed reference; false only sets the disposed flag.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				ReleaseManaged();
				return;
			}
			ReleaseUnmanaged();
		}

		/// <summary>
		/// Suppresses finalization, since the managed release has already run.
		/// </summary>
		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
