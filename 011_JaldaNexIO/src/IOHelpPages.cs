using System;

namespace JaldaNex.IO
{
	/// <summary>
	/// Enum for the superordnate and external usage.
	/// </summary>
    public enum IOHelpPages
    {
		/// <summary>
		/// These names are used outside this library, so renaming or reordering them would break
		/// callers.
		/// </summary>
		IODialog,
		IOPiggyConnector,
		IOPiggyPinFunctions,
		IOPiggyAcquisitionSettings,
		IOPiggyPwmSettings,
		IOPiggyDigitalSettings,
		IOCabConnector,
		IOCabPinFunctions,
		IOCabAcquisitionSettings,
		IOCabPwmSettings,
		IOCabAnalogSettings,
        VNIOConnector,
        VNIOPinFunctions,
        VNIOAcquisitionSettings
    }
}
