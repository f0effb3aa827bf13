/*
 * Exposes a system variable through the public interface, passing each read-only property through
 * to the wrapped variable. The one exception is ClientHandle, which comes from the shared manager
 * singleton.
 */
using System.Collections.ObjectModel;
using ZenraRo.XCPConfigurator.SysVar;
namespace ZenraRo.XCPConfigurator.Public
{
	#region VSysVarWrapper

	internal class VSysVarWrapper : ISysVar
	{
		private VSysVar mSysVar;

		public VSysVarWrapper(VSysVar sysvar)
		{
			this.mSysVar = sysvar;
		}
	
		#region IsStruct

		public bool IsStruct
		{
			get { return this.mSysVar.IsStruct; }
		}

		#endregion

		#region ClientHandle

		public object ClientHandle
		{
			// The handle is not stored per variable, so every wrapper returns the same value that
			// the manager currently holds.
			get { return VSysVarManager.Instance.ClientHandle; }
		}

		#endregion

		#region Handle

		public string Handle
		{
			get { return this.mSysVar.SVHandle; }
		}

		#endregion

		#region NameSpace

		public string NameSpace
		{
			get { return this.mSysVar.SVNameSpace; }
		}

		#endregion

		#region DataMemberHandle

		public string DataMemberHandle
		{
			get { return this.mSysVar.DataMemberHandle; }
		}

		#endregion

		#region AxisMemberHandles

		public ReadOnlyCollection<string> AxisMemberHandles
		{
			get { return this.mSysVar.AxisMemberHandles; }
		}

		#endregion
	}

	#endregion
}
