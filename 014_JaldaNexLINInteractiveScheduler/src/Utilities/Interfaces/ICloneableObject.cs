/*
 * Base contract for model objects: a tree item that can be serialized, cloned and disposed,
 * reports property changes, and raises events around these steps.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace JaldaNex.LIN.InteractiveScheduler.Utilities.Interfaces
{
	public interface ICloneableObject : ITreeListItem, ISerializable, ICloneable, IDisposable, INotifyPropertyChanged
	{
		#region Events
		/// <summary>
		/// Serializing and Serialized bracket one serialization; the deserialization pair does the
		/// same.
		/// </summary>
		event EventHandler Serializing;
		event EventHandler Serialized;
		event EventHandler Deserializing;
		event EventHandler Deserialized;
		event EventHandler Disposing;

		#endregion
	}
}
