/*
 * Values live in one dictionary keyed by property name, which CallerMemberName fills in from the
 * calling property. SetPropertyValue is the single way in: it hooks stored child objects so their
 * changes come back as "Property.Child" events and their validation changes are passed up. Saving
 * writes each serialized property by name, and loading replays the values through SetPropertyValue
 * so children are hooked again. Disposal unhooks them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Attributes;
using JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Containers
{
	/// <summary>
	/// A property bag: the properties of a subclass keep their values here by name, are saved and
	/// loaded by name, pass on the changes of the child objects they hold and collect validation
	/// errors. Its converter hands a property grid the browsable properties, whose edits run as
	/// commands.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(TypeConverters.ExpandablePropertyListObjectConverter))]
	internal abstract class SerializablePropertyList : CloneableObject, IPropertyList
	{
		#region Members

		/// <summary>
		/// Not serialized as a whole; GetObjectData writes its entries one by one under their
		/// property names.
		/// </summary>
		[NonSerialized]
		private Dictionary<string, object> mPropertyValues = new Dictionary<string, object>();

		[field: NonSerialized]
		public event EventHandler ValidationErrorsChanged;

		#endregion

		#region Construction

		protected SerializablePropertyList()
		{
		}

		protected SerializablePropertyList(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Runs after the base has read Guid and Collapsed. Each value goes through
			// SetPropertyValue, so loaded children get their parent and are hooked.
			DeserializeProperties(info, context);
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// CloneableObject's own properties carry [IgnoreDataMember], so these names do not
			// clash with "Guid" and "Collapsed".
			SerializeProperties(info, context);
			base.GetObjectData(info, context);
		}

		#endregion

		#region IPropertyList

		/// <summary>
		/// Stores the value under the property's name; returns false when it is unchanged.
		/// </summary>
		public virtual bool SetPropertyValue<T>(T newValue, [CallerMemberName] string propertyName = null)
		{
			object oldValue;
			mPropertyValues.TryGetValue(propertyName, out oldValue);
			// A missing key also leaves oldValue null, so a first store of null is still kept and
			// reported; equal values count as unchanged only when the name is already stored.
			if (Equals(oldValue, newValue) && mPropertyValues.ContainsKey(propertyName))
			{
				return false;
			}

			// The old value is unhooked before it is replaced, so its later changes no longer
			// reach this object. Its Parent stays as it was.
			DetachChild(oldValue);
			mPropertyValues[propertyName] = newValue;
			AttachChild(newValue);

			// Without the attribute, a change counts as modifying the configuration, but it does
			// not cause model validation.
			OnPropertyChanged(propertyName, oldValue, false, GetAttributeFlag<ModifiesConfigurationAttribute>(propertyName, a => a.ModifiesConfiguration, true));
			if (GetAttributeFlag<CausesModelValidationAttribute>(propertyName, a => a.CausesModelValidation, false))
			{
				OnValidationErrorsChanged();
			}
			return true;
		}

		public T GetPropertyValue<T>([CallerMemberName] string propertyName = null)
		{
			object value;
			// The null check keeps the dictionary lookup from throwing. A stored value of another
			// type gives default(T); for example, a stored int read as long gives 0.
			if (propertyName != null && mPropertyValues.TryGetValue(propertyName, out value) && value is T)
			{
				return (T)value;
			}
			return default(T);
		}

		public virtual string[] GetNamesOfBrowsableProperties()
		{
			// TypeDescriptor is used so that browsability is read the same way a property grid
			// reads it.
			return TypeDescriptor.GetProperties(this).Cast<PropertyDescriptor>()
				.Where(p => p.IsBrowsable).Select(p => p.Name).ToArray();
		}

		/// <summary>
		/// The public properties with a setter that are not marked [IgnoreDataMember].
		/// </summary>
		public PropertyInfo[] GetSerializedProperties()
		{
			// GetSetMethod(true) also accepts non-public setters, and indexers are left out.
			// GroupBy keeps one entry per name: a property hidden with new appears twice, and
			// AddValue rejects a duplicate name.
			return GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)
				.Where(p => p.CanRead && p.GetSetMethod(true) != null && p.GetIndexParameters().Length == 0
				            && !p.IsDefined(typeof(IgnoreDataMemberAttribute), true))
				.GroupBy(p => p.Name).Select(g => g.First())
				.ToArray();
		}

		public void SerializeProperties(SerializationInfo info, StreamingContext context)
		{
			foreach (PropertyInfo property in GetSerializedProperties())
			{
				object value;
				if (!mPropertyValues.TryGetValue(property.Name, out value))
				{
					// Properties never stored through SetPropertyValue are read through their
					// getter.
					value = property.GetValue(this, null);
				}
				info.AddValue(property.Name, value);
			}
		}

		/// <summary>
		/// Reads the saved properties back; names the data does not hold keep their defaults.
		/// </summary>
		public void DeserializeProperties(SerializationInfo info, StreamingContext context)
		{
			if (mPropertyValues == null)
			{
				mPropertyValues = new Dictionary<string, object>();
			}
			// The names are gathered first because GetValue throws on a missing name. Data without
			// a property is skipped, so that property keeps its default.
			HashSet<string> names = new HashSet<string>();
			foreach (SerializationEntry entry in info)
			{
				names.Add(entry.Name);
			}
			foreach (PropertyInfo property in GetSerializedProperties())
			{
				if (names.Contains(property.Name))
				{
					// Read as object, so the saved runtime type is kept.
					SetPropertyValue(info.GetValue(property.Name, typeof(object)), property.Name);
				}
			}
		}

		#endregion

		#region Tree

		public override IEnumerable<ITreeListItem> GetChildElements()
		{
			// The base part supplies the items when this object is itself a list.
			// FindElementByGuid and AssignNewGuid recurse through these children.
			return base.GetChildElements().Concat(mPropertyValues.Values.OfType<ITreeListItem>()).ToList();
		}

		#endregion

		#region Validation

		/// <summary>
		/// This object's own errors come first (also when there are none), then those of its
		/// children that have any.
		/// </summary>
		public IDictionary<object, IDictionary<string, IValidationError>> GetValidationErrors()
		{
			var result = new Dictionary<object, IDictionary<string, IValidationError>>();
			var ownErrors = new Dictionary<string, IValidationError>();
			IValidatable validatable = this as IValidatable;
			if (validatable != null)
			{
				validatable.Validate(ownErrors);
			}
			// This object's own entry is always added, even when it is empty.
			result.Add(this, ownErrors);
			foreach (IValidationErrorProvider child in mPropertyValues.Values.OfType<IValidationErrorProvider>())
			{
				foreach (var childErrors in child.GetValidationErrors())
				{
					// A child adds only objects that have errors, and only ones not listed yet, so
					// an object reached twice keeps its first entry.
					if (childErrors.Value.Count > 0 && !result.ContainsKey(childErrors.Key))
					{
						result.Add(childErrors.Key, childErrors.Value);
					}
				}
			}
			return result;
		}

		public bool HasValidationErrors()
		{
			// The counts must be checked, because the own entry exists even when it holds no
			// errors.
			return GetValidationErrors().Any(e => e.Value.Count > 0);
		}

		protected void OnValidationErrorsChanged()
		{
			EventHandler handler = ValidationErrorsChanged;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		#endregion

		#region Dispose

		/// <summary>
		/// Disposes the value of the property that the expression names and sets it to null.
		/// </summary>
		/// <param name="notifyChange">True: the null is set through SetPropertyValue, so PropertyChanged
		/// is raised; false: the value is dropped silently.</param>
		protected static void DisposePropertyAndSetToNull<TObject, TProperty>(TObject owner, Expression<Func<TObject, TProperty>> property, bool notifyChange = false)
			where TObject : SerializablePropertyList
		{
			// An expression such as x => x.P resolves to the name "P".
			owner.DisposePropertyValue(GetPropertyName(property), notifyChange);
		}

		internal static string GetPropertyName<TObject, TProperty>(Expression<Func<TObject, TProperty>> property)
		{
			MemberExpression member = property.Body as MemberExpression;
			// A UnaryExpression wraps the member when the property value is converted to
			// TProperty, for example when a value type is boxed to object.
			if (member == null && property.Body is UnaryExpression)
			{
				member = ((UnaryExpression)property.Body).Operand as MemberExpression;
			}
			if (member == null)
			{
				throw new ArgumentException("The expression must name a property.", "property");
			}
			return member.Member.Name;
		}

		internal void DisposePropertyValue(string propertyName, bool notifyChange)
		{
			object value;
			// A name that was never stored has nothing to dispose and raises nothing.
			if (!mPropertyValues.TryGetValue(propertyName, out value))
			{
				return;
			}
			// SetPropertyValue keeps the key with a null value and raises PropertyChanged. The
			// silent branch removes the key, so GetPropertyValue then returns default.
			if (notifyChange)
			{
				SetPropertyValue<object>(null, propertyName);
			}
			else
			{
				DetachChild(value);
				mPropertyValues.Remove(propertyName);
			}
			// The value is disposed only after it has been unhooked, so changes it raises while
			// disposing are not passed on.
			IDisposable disposable = value as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			// Stored values are only unhooked, not disposed, and they stay in the dictionary.
			if (disposing)
			{
				foreach (object value in mPropertyValues.Values)
				{
					DetachChild(value);
				}
			}
		}

		#endregion

		#region Children

		private void AttachChild(object value)
		{
			ICloneableObject child = value as ICloneableObject;
			// Storing this object in itself would forward its own events back to itself without
			// end.
			if (child != null && !(child is SerializablePropertyList && ReferenceEquals(child, this)))
			{
				// An object that already has a parent keeps it, even when it is also stored here.
				if (child.Parent == null)
				{
					child.Parent = this;
				}
				child.PropertyChanged += Child_PropertyChanged;
			}
			IValidationErrorProvider provider = value as IValidationErrorProvider;
			if (provider != null)
			{
				provider.ValidationErrorsChanged += Child_ValidationErrorsChanged;
			}
		}

		private void DetachChild(object value)
		{
			ICloneableObject child = value as ICloneableObject;
			if (child != null)
			{
				child.PropertyChanged -= Child_PropertyChanged;
			}
			IValidationErrorProvider provider = value as IValidationErrorProvider;
			if (provider != null)
			{
				provider.ValidationErrorsChanged -= Child_ValidationErrorsChanged;
			}
		}

		/// <summary>
		/// A child's change is passed on as "Property.ChildProperty".
		/// </summary>
		private void Child_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The property name is found by reference. If the same object is stored under two
			// names, the first match wins. A sender no longer stored is ignored.
			string propertyName = mPropertyValues.Where(p => ReferenceEquals(p.Value, sender)).Select(p => p.Key).FirstOrDefault();
			if (propertyName == null)
			{
				return;
			}
			ExtendedPropertyChangedEventArgs extended = e as ExtendedPropertyChangedEventArgs;
			// For example, a child under "A" that reports "B" raises "A.B" as a child event. It
			// modifies the configuration only when both the child's arguments and this property's
			// attribute allow it.
			OnPropertyChanged(propertyName + "." + e.PropertyName,
			                  extended != null ? extended.OldPropertyValue : null,
			                  true,
			                  (extended == null || extended.ModifiesConfiguration)
			                  && GetAttributeFlag<ModifiesConfigurationAttribute>(propertyName, a => a.ModifiesConfiguration, true));
			if (GetAttributeFlag<CausesModelValidationAttribute>(propertyName, a => a.CausesModelValidation, false))
			{
				OnValidationErrorsChanged();
			}
		}

		private void Child_ValidationErrorsChanged(object sender, EventArgs e)
		{
			OnValidationErrorsChanged();
		}

		private bool GetAttributeFlag<TAttribute>(string propertyName, Func<TAttribute, bool> flag, bool defaultValue) where TAttribute : Attribute
		{
			// Non-public properties count too. When a name is declared twice, the first match is
			// used. When no property or attribute is found, defaultValue is returned.
			PropertyInfo property = GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				.FirstOrDefault(p => p.Name == propertyName);
			TAttribute attribute = property != null ? (TAttribute)property.GetCustomAttributes(typeof(TAttribute), true).FirstOrDefault() : null;
			return attribute != null ? flag(attribute) : defaultValue;
		}

		#endregion

		/// <summary>
		/// The name of an object that has one (a "Name" property), else the type name.
		/// </summary>
		public override string ToString()
		{
			object name;
			// Only a string stored under "Name" is used. Otherwise the inherited ToString gives
			// the type name.
			return mPropertyValues != null && mPropertyValues.TryGetValue("Name", out name) && name is string ? (string)name : base.ToString();
		}
	}

}
