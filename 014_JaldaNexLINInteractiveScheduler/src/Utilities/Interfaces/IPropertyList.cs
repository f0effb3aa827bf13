/*
 * A model object whose values can be read and written by property name and whose properties can be
 * listed or serialized.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Reflection;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	public interface IPropertyList : ICloneableObject, INotifyPropertyChanged, IDisposable, IValidationErrorProvider
	{
		#region Methods

		/// <summary>
		/// The property name is optional and defaults to null when omitted.
		/// </summary>
		bool SetPropertyValue<T>(T newValue, string propertyName = null);
		T GetPropertyValue<T>(string propertyName = null);
		string[] GetNamesOfBrowsableProperties();
		/// <summary>
		/// Returns reflection PropertyInfo entries for the properties that are serialized.
		/// </summary>
		PropertyInfo[] GetSerializedProperties();
		/// <summary>
		/// These two take the SerializationInfo and StreamingContext pair used by ISerializable.
		/// </summary>
		void DeserializeProperties(SerializationInfo info, StreamingContext context);
		void SerializeProperties(SerializationInfo info, StreamingContext context);
		#endregion
	}
}
