/*
 * Wraps a single function bus parameter as a symbol-tree item, passing its name, path and
 * direction through and returning fixed values for the other members. Disposal only drops the
 * wrapped reference, after which Name, Comment and FullyQualifiedName cannot be read.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;

namespace Vector.SymbolAccess
{
	internal class VFunctionBusParameterItem : IFunctionBusParameterItem
	{
		protected bool mIsDisposed;
        private ZenraRo.FunctionBus.IParameter mParameterItem;

        public VFunctionBusParameterItem(ZenraRo.FunctionBus.IParameter item)
		{
			mIsDisposed = false;
            mParameterItem = item;
            // A null item throws ArgumentNullException, so every live instance starts with a
            // non-null parameter.
            if (null == item)
            {
                throw new ArgumentNullException("item");
            }
		}

		~VFunctionBusParameterItem()
		{
			// With disposing false nothing is released, so the finalizer leaves the field
			// untouched.
			Dispose(false);
		}

		private void _Release()
		{
			// The flag makes repeated release calls a no-op.
			if (!mIsDisposed)
			{
                mParameterItem = null;
                mIsDisposed = true;
			}
		}

		public virtual string UniqueKey
		{
			get
			{
				return string.Empty;
			}
		}

		public virtual VSymbolType SymbolType
		{
			get
			{
				return VSymbolType.kFunctionBusParameter;
			}
		}

		public virtual string Name
		{
			get
			{
                return mParameterItem.Name;
			}
		}

		public virtual string Comment
		{
			get
			{
                // The text is the ParameterDirection member name; an undefined value prints as its
                // number.
                return mParameterItem.Direction.ToString();
			}
		}

		public virtual Icon Icon
		{
			get
			{
				return null;
			}
		}

		public virtual Type InterfaceType
		{
			get
			{
				return typeof(IFunctionBusParameterItem);
			}
		}

		/// <summary>
		/// Parameters are leaves, so no symbol type ever reports children.
		/// </summary>
		public virtual bool HasChildren(VSymbolType type)
		{
			return false;
		}

		public virtual string DisplayName
		{
			get
			{
                return Name;
			}
		}

		public virtual string FullyQualifiedName
		{
			get
			{
                return mParameterItem.Path;
			}
		}

		public virtual int DisplayId
		{
			get
			{
				return 0;
			}
		}

        internal virtual ZenraRo.FunctionBus.IParameter GetParameterItem()
        {
            return mParameterItem;
        }

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				_Release();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// Explicit disposal has already released the item, so the finalizer is skipped.
			GC.SuppressFinalize(this);
		}
	}
}
