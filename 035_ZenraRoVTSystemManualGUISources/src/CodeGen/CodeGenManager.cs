/*
 * Keeps the current calling context (channel type, module type, channel flag and user value hint)
 * and forwards every change to the active code generator. Assigning a new engine also hands it to
 * the registered sysvar and VTS proxies and replays the stored context, so proxies must be
 * registered first to receive it.
 */
namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen
{
	using Interfaces;

	public sealed class CodeGenManager
	{
		#region private Fields

		private bool mCalledByChannel;

		private ChannelType mCallingChannelType;

		private ModuleType mCallingModuleType;

		private ICommandReceiver mCurCodeGen;
		private SysvarProxy mSysvarProxy;
		private bool mUserValueHint;
		private VTSProxy mVtsProxy;

		#endregion

		#region public Properties

		/// <summary>
		/// Write-only; a null engine is still passed to the proxies but receives no context.
		/// </summary>
		public ICommandReceiver CodeGenEngine
		{
			set
			{
				this.mCurCodeGen = value;
				if(this.mSysvarProxy != null)
				{
					this.mSysvarProxy.CodeGenEngine = this.mCurCodeGen;
				}

				if(this.mVtsProxy != null)
				{
					this.mVtsProxy.CodeGenEngine = this.mCurCodeGen;
				}

				if(this.mCurCodeGen != null)
				{
					this.mCurCodeGen.SetCallingChannelType(this.mCallingChannelType, this.mCallingModuleType, this.mCalledByChannel);
				}

				if(this.mCurCodeGen != null)
				{
					this.mCurCodeGen.SetUserValueHint(this.mUserValueHint);
				}
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Only stores the proxies; they get the engine at the next CodeGenEngine assignment.
		/// </summary>
		public void RegisterWithProxies(SysvarProxy svProxy, VTSProxy vtsProxy)
		{
			this.mSysvarProxy = svProxy;
			this.mVtsProxy = vtsProxy;
		}

		public void SetCallingChannelType(ChannelType channelType, ModuleType moduleType, bool isChannel)
		{
			this.mCallingChannelType = channelType;
			this.mCallingModuleType = moduleType;
			this.mCalledByChannel = isChannel;
			if(this.mCurCodeGen != null)
			{
				this.mCurCodeGen.SetCallingChannelType(this.mCallingChannelType, this.mCallingModuleType, this.mCalledByChannel);
			}
		}

		public void SetUserValueHint(bool isUserValue)
		{
			this.mUserValueHint = isUserValue;
			if(this.mCurCodeGen != null)
			{
				this.mCurCodeGen.SetUserValueHint(this.mUserValueHint);
			}
		}

		#endregion
	}
}
