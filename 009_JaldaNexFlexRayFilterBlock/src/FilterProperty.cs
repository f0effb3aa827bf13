/*
 * Base for named, grouped string properties of a filter. Subclasses set the display name and group
 * fields and supply Name and Value. A property stays read-only unless a subclass changes
 * mReadOnly.
 */
namespace JaldaNex.FlexRay.FilterBlock
{
	/// <summary>
	/// Filter property implementation.
	/// </summary>
	abstract class FilterProperty : IFilterProperty
	{
		abstract public string Name { get; }
		protected string mDisplayName;
		protected string mGroup;
		protected bool mReadOnly;

		#region IFilterProperty Members
		abstract public string Value { get; set; }
		#endregion

		protected FilterProperty()
		{
			this.mReadOnly = true;
		}

		#region IFilterProperty Members

		public virtual string DisplayName
		{
			get { return mDisplayName; }
		}

		public virtual string Group
		{
			get { return mGroup; }
		}

		public virtual bool ReadOnly
		{
			get { return mReadOnly; }
		}

		#endregion
	}
}
