/*
 * Builds the drawable physical views of the VT hardware. CreatePhysView turns a module type,
 * module name and hardware variant into the matching module-specific view, labelled with the fixed
 * module name plus a variant letter. It then lets views derived from VTPhysViewBase build their
 * children before returning. The other three methods wrap a module, a rack or a whole system in a
 * container view, passing the view type and the empty-label flag straight through. All methods are
 * static, so the factory keeps no state between calls.
 */
using ZenraRo.VTSystem.ManualGUI.Sources.Database.VTSInfo;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews;
using ZenraRo.VTSystem.ManualGUI.Sources.Drawing.PhysViews.Modules;
using ZenraRo.VTSystem.ManualGUI.Sources.Resources.Strings;

namespace ZenraRo.VTSystem.ManualGUI.Sources.Factories
{
    internal class PhysViewDrawableFactory
    {
        /// <summary>
        /// Creates a PhysView for the given module type.
        /// </summary>
        /// <param name="type">The shared module type.</param>
        /// <param name="moduleName">The actual module name (used to differentiate the custom modules).</param>
        /// <param name="channelIndex">The module channel count.</param>
        /// <param name="viewType">The view type.</param>
        /// <param name="hardwareVariant">0: normal 1: A 2: B and so on.</param>
        public static PhysView CreatePhysView(ModuleType type, string moduleName, int channelIndex, ViewType viewType, int hardwareVariant, bool skipEmptyLabels = false)
        {
            // Every branch of the switch assigns this, so it is always set before the
            // child-creation step below.
            PhysView retVal;

            // The suffix stays empty for hardwareVariant 0 or any negative value, so the normal
            // variant shows only the fixed module name.
            string variantStr = "";
            if (hardwareVariant > 0)
            {
                // Variant numbers map to letters counting from 'A': 1 gives 'A', 2 gives 'B' and 3
                // gives 'C'. For hardwareVariant 2 the VT1004 label becomes the fixed VT1004 name
                // followed by "B".
                variantStr += (char)('A' + (hardwareVariant - 1));
            }

            // Each listed standard type gets its dedicated view, labelled with the fixed module
            // name plus the variant suffix. The moduleName, channelIndex, viewType and
            // skipEmptyLabels arguments are forwarded unchanged.
            switch (type)
            {
                case ModuleType.VT1004:
                    retVal = new VT1004PhysView(FixStrings.VT1004Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT2004:
                    retVal = new VT2004PhysView(FixStrings.VT2004Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT2516:
                    retVal = new VT2516PhysView(FixStrings.VT2516Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT6104:
                    retVal = new VT6104PhysView(FixStrings.VT6104Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT6204:
                    retVal = new VT6204PhysView(FixStrings.VT6204Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT7001:
                    retVal = new VT7001PhysView(FixStrings.VT7001Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT7900:
                    retVal = new VT7900PhysView(FixStrings.VT7900Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT2816:
                    retVal = new VT2816PhysView(FixStrings.VT2816Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT2820:
                    retVal = new VT2820PhysView(FixStrings.VT2820Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT2848:
                    retVal = new VT2848PhysView(FixStrings.VT2848Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT2710:
                    retVal = new VT2710PhysView(FixStrings.VT2710Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT2832:
                    retVal = new VT2832PhysView(FixStrings.VT2832Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                case ModuleType.VT6306:
                    retVal = new VT6306PhysView(FixStrings.VT6306Name + variantStr, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                // Unlike the other standard types, VT6000 is labelled without the variant suffix,
                // so every hardware variant shows the same name.
                case ModuleType.VT6000:
                    retVal = new VT6000PhysView(FixStrings.VT6000Name, moduleName, channelIndex, viewType, skipEmptyLabels);
                    break;

                // Custom modules are told apart by their actual name. Two known names still get
                // their dedicated views, labelled with moduleName itself, and any other name falls
                // back to a generic custom view.
                case ModuleType.Custom:
                {
                    if (moduleName == FixStrings.VT6000Name)
                    {
                        retVal = new VT6000PhysView(moduleName, moduleName, channelIndex, viewType, skipEmptyLabels);
                    }
                    else if (moduleName == FixStrings.VTC8920Name)
                    {
                        retVal = new VTC8920PhysView(moduleName, moduleName, channelIndex, viewType, skipEmptyLabels);
                    }
                    else
                    {
                        // The generic custom view receives only the name and the view type;
                        // channelIndex and skipEmptyLabels are not passed on.
                        retVal = new CustomModulePhysView(moduleName, viewType);
                    }
                    break;
                }

                default:
                    // Any type not handled above yields a placeholder view with an empty label, so
                    // callers always receive a non-null result.
                    retVal = new UnknownPhysView("", channelIndex, viewType);
                    break;
            }

            // Views derived from VTPhysViewBase build their child elements here, after
            // construction, so the caller gets a fully populated view. Other PhysView kinds are
            // returned as constructed.
            if (retVal is VTPhysViewBase)
            {
                (retVal as VTPhysViewBase).CreateChildren();
            }

            return retVal;
        }

        /// <summary>
        /// Creates a PhysView which holds a module and it's channels.
        /// </summary>
        /// <param name="moduleInfo">The module info.</param>
        /// <param name="viewType">The view type.</param>
        /// <param name="channelIndex">The desired single channel.</param>
        public static PhysView CreatePhysViewModule(VTModuleInfo moduleInfo, ViewType viewType, int channelIndex, bool skipEmptyLabels = false)
        {
            // Building the module's channel views is left to the container, which receives the
            // module info, view type, selected channel and empty-label flag as given.
            return new VTModulePhysViewContainer(moduleInfo, viewType, channelIndex, skipEmptyLabels);
        }

        /// <summary>
        /// Creates a PhysView which holds a rack and it's modules + channels.
        /// </summary>
        /// <param name="vtsInfo">The rack info.</param>
        /// <param name="viewType">The view type.</param>
        public static PhysView CreatePhysViewRack(VTSingleRackInfo vtsInfo, ViewType viewType, bool skipEmptyLabels = false)
        {
            // The rack container receives the whole rack info, so laying out its modules and
            // channels happens inside that class.
            return new VTRackPhysViewContainer(vtsInfo, viewType, skipEmptyLabels);
        }

        /// <summary>
        /// Creates a PhysView which holds a complete VTS and it's modules + channels.
        /// </summary>
        /// <param name="vtsInfo">The VTS info.</param>
        /// <param name="viewType">The view type.</param>
        public static PhysView CreatePhysViewSystem(VTSystemInfo vtsInfo, ViewType viewType, bool skipEmptyLabels = false)
        {
            // The system container is constructed from viewType and skipEmptyLabels.
            return new VTSystemPhysViewContainer(viewType, skipEmptyLabels);
        }
    }
}
