using System;
using System.Linq;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model.Database;

namespace JaldaNex.A429.IG.Controller.GUICommands
{
	/// <summary>
	/// Implementations shall be immutable. So when creating a IGUICommand object
	/// all needed parameter shall be passed at creation time and not always be retrieved from 
	/// the application itself.
	/// </summary>
	internal interface IGUICommand : IDisposable
	{
		/// <summary>
		/// Called when this command is executed.
		/// </summary>
		void ExecuteOnModel();

		/// <summary>
		/// Model and communicator steps are split so each can run on its own; undo reverses both.
		/// </summary>
		void ExecuteOnCommunicator(CANwinCommunicator communicator);

		void UndoOnModel();

		void UndoOnCommunicator(CANwinCommunicator communicator);

		/// <summary>
		/// Tells the caller whether running this command changes the stored configuration.
		/// </summary>
		bool ModifiesConfiguration();

		string GetUndoDescription();

		string GetRedoDescription();

		/// <summary>
		/// Lets a held command react when the database changes, since its parameters were fixed at
		/// creation.
		/// </summary>
		void DataBaseChanged(DatabaseAdapter dbAdapter);
	}
}
