/*
 * Keeps a list of service FEPs and answers lookups by path, by id and by name through caches built
 * on first use. Adding, removing or clearing discards all three caches, so the next lookup
 * rebuilds from the current elements. Path and id lookups index every element at once, while name
 * lookups store one ServiceFEPList per name asked for. Cache creation runs under mLockObject, and
 * the explicit interface members forward to the public virtual lookups, returning results typed as
 * IServiceFEP.
 */
using System.Collections.Generic;
namespace ZenraRo.FunctionBus.ApiImpl
{
	/// <summary>
	/// A list of service FEPs with lookup by name, id and path
	/// </summary>
	internal abstract class IndexedObjectList : SerializableObjectBase, IObjectList<IServiceFEP>, Editing.IEditableObjectList<Editing.IServiceFEP>
	{
		/// <summary>
		/// Holds one sub-list per name already requested; FindElements adds entries one name at a
		/// time.
		/// </summary>
		private Dictionary<string, ServiceFEPList> mElementsByName;
		/// <summary>
		/// Null until the first id lookup after a change, then filled with every element by
		/// CreateElementsById.
		/// </summary>
		private Dictionary<ulong, Editing.IServiceFEP> mElementsById;
		/// <summary>
		/// Null until the first path lookup after a change, then filled with every element by
		/// CreateElementsByPath.
		/// </summary>
		private Dictionary<string, Editing.IServiceFEP> mElementsByPath;

		public override void AddElement(Editing.IServiceFEP element)
		{
			base.AddElement(element);
			// Dropping the caches instead of patching them keeps them in step with mElements; the
			// next Find call rebuilds whichever index it needs.
			mElementsById = null;
			mElementsByPath = null;
			mElementsByName = null;
		}

		public override void Clear()
		{
			base.Clear();
			mElementsById = null;
			mElementsByPath = null;
			mElementsByName = null;
		}

		public override void RemoveElement(Editing.IServiceFEP element)
		{
			base.RemoveElement(element);
			mElementsById = null;
			mElementsByPath = null;
			mElementsByName = null;
		}

		/// <summary>
		/// TryGetValue leaves element null when the path is absent, so an unknown path returns null
		/// rather than throwing.
		/// </summary>
		public virtual Editing.IServiceFEP FindElement(string path)
		{
			lock (mLockObject)
			{
				if (mElementsByPath == null)
				{
					CreateElementsByPath();
				}
			}
			Editing.IServiceFEP element = null;
			mElementsByPath.TryGetValue(path, out element);
			return element;
		}

		public virtual Editing.IServiceFEP FindElement(ulong elementId)
		{
			lock (mLockObject)
			{
				if (mElementsById == null)
				{
					CreateElementsById();
				}
			}
			Editing.IServiceFEP element = null;
			mElementsById.TryGetValue(elementId, out element);
			return element;
		}

		/// <summary>
		/// A name with no matching elements still gets an empty list cached, so the result is never
		/// null; e.g. elements named A, B, A give FindElements("A") a two-element list that is
		/// reused until the next change.
		/// </summary>
		public virtual IObjectList<Editing.IServiceFEP> FindElements(string name)
		{
			lock (mLockObject)
			{
				if (mElementsByName == null)
				{
					mElementsByName = new Dictionary<string, ServiceFEPList>();
				}
				if (!mElementsByName.ContainsKey(name))
				{
					CreateSubListForName(name);
				}
			}
			return mElementsByName[name];
		}

		/// <summary>
		/// The sub-list keeps the order of mElements, so index 0 is the earliest element with that
		/// name; an empty sub-list yields null.
		/// </summary>
		public virtual Editing.IServiceFEP FindFirstElement(string name)
		{
			FunctionBus.IList<Editing.IServiceFEP> elements = (FunctionBus.IList<Editing.IServiceFEP>)FindElements(name);
			if (elements.Size > 0u)
			{
				return elements.GetElement(0u);
			}
			return null;
		}

		#region Construction/Destruction
		protected IndexedObjectList(BinaryReadArchive archive)
            : base(archive)
		{
			mLockObject = new object();
		}
		private object mLockObject;
		protected IndexedObjectList()
		{
			mLockObject = new object();
		}
		#endregion

		IServiceFEP FunctionBus.IList<IServiceFEP>.GetElement(uint index)
		{
			return mElements[(int)index];
		}

		IServiceFEP IObjectList<IServiceFEP>.FindElement(string path)
		{
			return FindElement(path);
		}

		IServiceFEP IObjectList<IServiceFEP>.FindElement(ulong elementId)
		{
			return FindElement(elementId);
		}

		/// <summary>
		/// FindElements has stored the sub-list for this name, so the dictionary lookup finds it.
		/// </summary>
		IObjectList<IServiceFEP> IObjectList<IServiceFEP>.FindElements(string name)
		{
			FindElements(name);
			return mElementsByName[name];
		}

		IServiceFEP IObjectList<IServiceFEP>.FindFirstElement(string name)
		{
			return FindFirstElement(name);
		}

		/// <summary>
		/// String == compares ordinally, so names differing only in case land in separate
		/// sub-lists.
		/// </summary>
		private ServiceFEPList CreateSubListForName(string name)
		{
			ServiceFEPList subList = new ServiceFEPList();
			foreach (Editing.IServiceFEP element in mElements)
			{
				if (((IFunctionBusObject)element).Name == name)
				{
					subList.AddElement(element);
				}
			}
			mElementsByName[name] = subList;
			return subList;
		}

		/// <summary>
		/// With duplicate ids the later element overwrites the earlier one; ids 7 at index 0 and 7
		/// at index 1 make lookup of 7 return index 1.
		/// </summary>
		private void CreateElementsById()
		{
			mElementsById = new Dictionary<ulong, Editing.IServiceFEP>();
			for (int index = 0; index < mElements.Count; index++)
			{
				mElementsById[((IFunctionBusObject)mElements[index]).Id] = mElements[index];
			}
		}

		/// <summary>
		/// As with ids, a duplicate path maps to the last element in list order that has it.
		/// </summary>
		private void CreateElementsByPath()
		{
			mElementsByPath = new Dictionary<string, Editing.IServiceFEP>();
			for (int index = 0; index < mElements.Count; index++)
			{
				mElementsByPath[((IFunctionBusObject)mElements[index]).Path] = mElements[index];
			}
		}
	}
}
