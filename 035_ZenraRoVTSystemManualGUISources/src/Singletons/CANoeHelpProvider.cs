/*
 * Opens pages of the host application's help through one shared instance whose private constructor
 * keeps other code from creating it with new. A caller first hands over the application object
 * through CanoeInterface. Each Show method then passes a fixed help page index to
 * IApplication.ShowHelp. ShowSpecificHelp instead picks the page from the module type behind the
 * selected tree object. Until the interface is set, every Show method returns without doing
 * anything.
 */
using System;
using JaldaNex;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Singletons
{
    using InterfacesInfo = ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo.IVTInfo;

    public class CANoeHelpProvider : ZenraRo.VTSystem.ManualGUI.Sources.Singletons.SingletonBase<CANoeHelpProvider>
    {
        /// <summary>
        /// Stays null until CanoeInterface is assigned, and every Show method checks it before
        /// calling ShowHelp.
        /// </summary>
        IApplication mCANoeInterface = null;

        private CANoeHelpProvider() { }

        /// <summary>
        /// Write-only, so callers can inject the application but not read it back; assigning null
        /// again turns all help calls into no-ops.
        /// </summary>
        public IApplication CanoeInterface
        {
            set { mCANoeInterface = value; }
        }

        public void ShowCodeGenDialogHelp()
        {
            if (mCANoeInterface != null)
                mCANoeInterface.ShowHelp(225);
        }


        public void ShowDocGenDialogHelp()
        {
            if (mCANoeInterface != null)
                mCANoeInterface.ShowHelp(224);
        }


        public void ShowGeneralHelp()
        {
            if (mCANoeInterface != null)
                mCANoeInterface.ShowHelp(222);
        }


        public void ShowGlobalSettingsDialogHelp()
        {
            if (mCANoeInterface != null)
                mCANoeInterface.ShowHelp(226);
        }


        public void ShowPositioningDialogHelp()
        {
            if (mCANoeInterface != null)
                mCANoeInterface.ShowHelp(223);
        }


        public void ShowRS232Help()
        {
            if (mCANoeInterface != null)
                mCANoeInterface.ShowHelp(217);
        }



        /// <summary>
        /// A channel is resolved to its parent module's type and a module uses its own type. Any
        /// other object stays ModuleType.Unknown and opens the general page 212; a null argument
        /// does the same, since the is checks fail on null. For example, a channel on a VT2004
        /// module opens page 214.
        /// </summary>
        public void ShowSpecificHelp( InterfacesInfo selectedObject)
        {
            if (mCANoeInterface == null) return;

            ModuleType lModuleType = ModuleType.Unknown;

            if (selectedObject is Sources.Database.VTSInfo.VTChannelInfo)
                lModuleType = ((Sources.Database.VTSInfo.VTChannelInfo)selectedObject).ParentModule.Type;

            else if (selectedObject is Sources.Database.VTSInfo.VTModuleInfo)
                lModuleType = ((Sources.Database.VTSInfo.VTModuleInfo)selectedObject).Type;

            switch (lModuleType)
            {
                case ModuleType.VT1004: mCANoeInterface.ShowHelp(HelpPageIndexVT1004); break;
                case ModuleType.VT2004: mCANoeInterface.ShowHelp(HelpPageIndexVT2004); break;
                case ModuleType.VT2516: mCANoeInterface.ShowHelp(HelpPageIndexVT2516); break;
                case ModuleType.VT6104: mCANoeInterface.ShowHelp(HelpPageIndexVT6104); break;
                case ModuleType.VT6204: mCANoeInterface.ShowHelp(HelpPageIndexVT6204); break;
                case ModuleType.VT7001: mCANoeInterface.ShowHelp(HelpPageIndexVT7001); break;
                case ModuleType.VT7900: mCANoeInterface.ShowHelp(HelpPageIndexVT7900); break;
                case ModuleType.VT2816: mCANoeInterface.ShowHelp(HelpPageIndexVT2816); break;
                case ModuleType.VT2820: mCANoeInterface.ShowHelp(HelpPageIndexVT2820); break;
                case ModuleType.VT2848: mCANoeInterface.ShowHelp(HelpPageIndexVT2848); break;
                case ModuleType.VT2710: mCANoeInterface.ShowHelp(HelpPageIndexVT2710); break;
                case ModuleType.VT2832: mCANoeInterface.ShowHelp(HelpPageIndexVT2832); break;
                case ModuleType.VT6306: mCANoeInterface.ShowHelp(HelpPageIndexVT6306); break;
                default: mCANoeInterface.ShowHelp(HelpPageIndexVTSGeneral); break;
            }
        }

        public void ShowTriggerSettingsHelp()
        {
            if (mCANoeInterface != null)
            {
                mCANoeInterface.ShowHelp(229);
            }
        }

        /// <summary>
        /// Some module types share a page: VT6104 and VT6204 both map to 216, and VT2848 and VT2710
        /// both map to 221. The literal indexes in the dialog Show methods equal the constants from
        /// HelpPageIndexMGUI through HelpPageIndexTriggers.
        /// </summary>
        private const int HelpPageIndexVTSGeneral = 212;
        private const int HelpPageIndexVT1004 = 213;
        private const int HelpPageIndexVT2004 = 214;
        private const int HelpPageIndexVT2516 = 215;
        private const int HelpPageIndexVT6104 = 216;
        private const int HelpPageIndexVT6204 = 216;
        private const int HelpPageIndexVT7001 = 217;
        private const int HelpPageIndexVT7900 = 218;
        private const int HelpPageIndexVT2816 = 219;
        private const int HelpPageIndexVT2820 = 220;
        private const int HelpPageIndexVT2848 = 221;
        private const int HelpPageIndexVT2710 = 221;
        private const int HelpPageIndexMGUI = 222;
        private const int HelpPageIndexPositioning = 223;
        private const int HelpPageIndexDocGen = 224;
        private const int HelpPageIndexCodeGen = 225;
        private const int HelpPageIndexGlobalSettings = 226;
        private const int HelpPageIndexRS232 = 217;
        private const int HelpPageIndexTriggers = 229;
    
        private const int HelpPageIndexVT2832 = 230;
        private const int HelpPageIndexVT6306 = 231;
    }
}
