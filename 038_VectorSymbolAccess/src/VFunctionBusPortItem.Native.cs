namespace Vector.SymbolAccess
{
    /// <summary>
    /// The rest of VFunctionBusPortItem: the state and kind of the end point behind the port.
    /// </summary>
    partial class VFunctionBusPortItem
    {
        public virtual VFEPState State
        {
            get
            {
                ZenraRo.FunctionBus.IFunctionalEndPoint fep = mFunctionBusPort.IsSourcePort ? mFunctionBusPort.SourceFEP : mFunctionBusPort.TargetFEP;
                return (fep != null) ? VSymbolAccessUtils.GetFEPState(fep.State) : VFEPState.None;
            }
        }

        public virtual VFEPType ObjectType
        {
            get { return VSymbolAccessUtils.GetFEPType(mFunctionBusPort.CommunicationObject); }
        }
    }
}
