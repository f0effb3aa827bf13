/*
 * Wraps one function bus data type and exposes its name, comment and path through
 * IFunctionBusDataTypeItem. The properties read the wrapped object directly, without a disposed
 * check. Dispose(true) clears the reference once and sets the flag.
 */
namespace Vector.SymbolAccess {

	using ZenraRo.FunctionBus;
	using System;
	using System.Drawing;
	using System.Runtime.ExceptionServices;

	internal abstract class VFunctionBusDataTypeItem: IFunctionBusDataTypeItem {

		protected bool mIsDisposed;

		private IDataType mFunctionBusDataType;
        
		public VFunctionBusDataTypeItem(IDataType item): base() {
			this.mIsDisposed = false;
            {
               mFunctionBusDataType = item;
               if (item == null) {
                  throw new ArgumentNullException("item");
               }
            }
		}

		/// <summary>
		/// The guard makes a second Dispose(true) do nothing.
		/// </summary>
		private void ReleaseManaged() {
			if (!this.mIsDisposed) {
				this.mFunctionBusDataType = null;
				this.mIsDisposed = true;
			}
		}

		/// <summary>
		/// Empty, so Dispose(false) leaves mIsDisposed unchanged.
		/// </summary>
		private void ReleaseUnmanaged() {
		}

		/// <summary>
		/// A fixed empty string, not built from the path.
		/// </summary>
		public virtual string UniqueKey {
			get {
				return string.Empty;
			}
		}

		public virtual VSymbolType SymbolType {
			get {
				return VSymbolType.kFunctionBusDataType;
			}
		}

		/// <summary>
		/// Reads the held reference, which Dispose(true) sets to null.
		/// </summary>
		public virtual string Name {
			get {
				return mFunctionBusDataType.Name;
			}
		}

		public virtual string Comment {
			get {
				return mFunctionBusDataType.Comment;
			}
		}

		public virtual Icon Icon {
			get {
				return null;
			}
		}

		public virtual Type InterfaceType {
			get {
				return typeof(IFunctionBusDataTypeItem);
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
				return mFunctionBusDataType.Path;
			}
		}

		public virtual int DisplayId {
			get {
				return 0;
			}
		}

		internal virtual IDataType GetFunctionBusDataType() {
			return this.mFunctionBusDataType;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing) {
			if (disposing) {
				ReleaseManaged();
				return;
			}
			ReleaseUnmanaged();
		}

		public void Dispose() {
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
