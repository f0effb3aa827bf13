/*
 * Forwards COM configuration-event callbacks to the matching delegate field, and does nothing when
 * that field is null. An event provider fills these fields and stores the Advise cookie here so it
 * can unadvise this sink later.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
namespace CANoe
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _IConfigurationEvents_SinkHelper : _IConfigurationEvents
	{
		public void OnClose()
		{
			if (this.m_OnCloseDelegate != null)
			{
				this.m_OnCloseDelegate();
			}
		}
		public void OnSystemVariablesDefinitionChanged()
		{
			if (this.m_OnSystemVariablesDefinitionChangedDelegate != null)
			{
				this.m_OnSystemVariablesDefinitionChangedDelegate();
			}
		}
		internal _IConfigurationEvents_SinkHelper()
		{
			this.m_dwCookie = 0;
			this.m_OnCloseDelegate = null;
			this.m_OnSystemVariablesDefinitionChangedDelegate = null;
		}
		public _IConfigurationEvents_OnCloseEventHandler m_OnCloseDelegate;
		public _IConfigurationEvents_OnSystemVariablesDefinitionChangedEventHandler m_OnSystemVariablesDefinitionChangedDelegate;
		/// <summary>
		/// Stays zero until a provider stores the cookie that Advise returned.
		/// </summary>
		public int m_dwCookie;
	}
}
