using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Containers
{
	/// <summary>
	/// Base of every tree item: a Guid that survives saving, a run-time ID for the tree lists, the
	/// parent link, cloning by a serialization round trip and disposal, each step reported by events.
	/// </summary>
	[Serializable]
	internal abstract class CloneableObject : ICloneableObject
	{
		#region Members

		private static int sLastID;

		private string mGuid;
		[NonSerialized]
		private int mID;
		[NonSerialized]
		private ITreeListItem mParent;
		private bool mCollapsed;
		[NonSerialized]
		private bool mDisposed;

		#endregion

		#region Events

		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;
		[field: NonSerialized]
		public event EventHandler Serializing;
		[field: NonSerialized]
		public event EventHandler Serialized;
		[field: NonSerialized]
		public event EventHandler Deserializing;
		[field: NonSerialized]
		public event EventHandler Deserialized;
		[field: NonSerialized]
		public event EventHandler Disposing;

		#endregion

		#region Construction

		protected CloneableObject()
		{
			mGuid = System.Guid.NewGuid().ToString();
			mID = Interlocked.Increment(ref sLastID);
		}

		/// <summary>
		/// Restores the Guid and the collapsed state; the ID is new in every run.
		/// </summary>
		protected CloneableObject(SerializationInfo info, StreamingContext context)
		{
			RaiseEvent(Deserializing);
			mGuid = info.GetString("Guid");
			mCollapsed = info.GetBoolean("Collapsed");
			mID = Interlocked.Increment(ref sLastID);
			RaiseEvent(Deserialized);
		}

		#endregion

		#region ITreeListItem

		[Browsable(false)]
		[IgnoreDataMember]
		public string Guid
		{
			get { return mGuid; }
		}

		[Browsable(false)]
		[IgnoreDataMember]
		public int ID
		{
			get { return mID; }
		}

		/// <summary>
		/// The ID of the parent; 0 for a root.
		/// </summary>
		[Browsable(false)]
		[IgnoreDataMember]
		public virtual int ParentID
		{
			get { return mParent != null ? mParent.ID : 0; }
		}

		[Browsable(false)]
		[IgnoreDataMember]
		public ITreeListItem Parent
		{
			get { return mParent; }
			set { mParent = value; }
		}

		[Browsable(false)]
		[IgnoreDataMember]
		public bool Collapsed
		{
			get { return mCollapsed; }
			set { mCollapsed = value; }
		}

		public void AssignNewGuid(bool includeChilds)
		{
			mGuid = System.Guid.NewGuid().ToString();
			if (includeChilds)
			{
				foreach (ITreeListItem child in GetChildElements())
				{
					child.AssignNewGuid(true);
				}
			}
		}

		public ITreeListItem FindElementByGuid(string guid)
		{
			if (mGuid == guid)
			{
				return this;
			}
			foreach (ITreeListItem child in GetChildElements())
			{
				ITreeListItem found = child.FindElementByGuid(guid);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// The nearest ancestor (not this object) that implements T, or default(T).
		/// </summary>
		public T FindParentWhichImplementsInterface<T>()
		{
			for (ITreeListItem item = mParent; item != null; item = item.Parent)
			{
				if (item is T)
				{
					return (T)item;
				}
			}
			return default(T);
		}

		/// <summary>
		/// A list's items; subclasses add the children they hold.
		/// </summary>
		public virtual IEnumerable<ITreeListItem> GetChildElements()
		{
			List<ITreeListItem> children = new List<ITreeListItem>();
			IEnumerable items = this as IEnumerable;
			if (items != null)
			{
				foreach (object item in items)
				{
					if (item is ITreeListItem)
					{
						children.Add((ITreeListItem)item);
					}
				}
			}
			return children;
		}

		public virtual bool IsPropertyReadOnly(string propertyName)
		{
			return false;
		}

		#endregion

		#region ISerializable, ICloneable

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			RaiseEvent(Serializing);
			info.AddValue("Guid", mGuid);
			info.AddValue("Collapsed", mCollapsed);
			RaiseEvent(Serialized);
		}

		/// <summary>
		/// A deep copy made by saving and loading this object.
		/// </summary>
		public virtual object Clone()
		{
			ThrowDisposedExceptionIfAlreadyDisposed();
			BinaryFormatter formatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Clone));
			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, this);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}

		#endregion

		#region Dispose

		[Browsable(false)]
		[IgnoreDataMember]
		protected bool IsDisposed
		{
			get { return mDisposed; }
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && !mDisposed)
			{
				RaiseEvent(Disposing);
			}
			mDisposed = true;
		}

		protected void ThrowDisposedExceptionIfAlreadyDisposed()
		{
			if (mDisposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}

		#endregion

		#region Event Firing

		/// <summary>
		/// Raises PropertyChanged with the old value and whether a child object reported it.
		/// </summary>
		protected void OnPropertyChanged(string propertyName, object oldPropertyValue, bool isChildEvent, bool modifiesConfiguration)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new ExtendedPropertyChangedEventArgs(propertyName, oldPropertyValue, isChildEvent, modifiesConfiguration));
			}
		}

		private void RaiseEvent(EventHandler handler)
		{
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion
	}
}
