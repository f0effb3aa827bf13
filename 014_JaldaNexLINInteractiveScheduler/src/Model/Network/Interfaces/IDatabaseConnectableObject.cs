using DbLib = Vector.COMdbLib;

namespace JaldaNex.LIN.InteractiveScheduler.Model.Network.Interfaces
{
	/// <summary>
	/// Link between a model object and its entry in the database.
	/// </summary>
	public interface IDatabaseConnectableObject
	{
		#region Properties

		/// <summary>
		/// Dereferenced LinkedDatabaseElement from Database Object.
		/// </summary>
		DbLib.ICOMdbLibObject DatabaseObject
		{
			get;
		}

		/// <summary>
		/// Returns true, if this Instance is linkd to a Database Object
		/// </summary>
		bool IsConnectedToDatabaseObject
		{
			get;
		}

		/// <summary>
		/// Returns true, if this Instance meets all restrictions to be
		/// exported as a Database Object ( e.g. SendType == Header)
		/// </summary>
		bool IsDatabaseConnectionValid
		{
			get;
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Reloads DatabaseObject and the connection flags after the database or the object
		/// changes.
		/// </summary>
		void RefreshDatabaseConnection();

		#endregion Methods
	}
}
