/*
 * Factory that hands out a new AUTOSAR importer instance on each call.
 */
namespace ZenraRo.FunctionBus.AUTOSARImporter.Interface
{
    public sealed class ImporterModule
    {
        public IAUTOSARImporter CreateAUTOSARImporter()
        {
            return new ZenraRo.FunctionBus.AUTOSARImporter.Interface.AUTOSARImporter();
        }
    }
}
