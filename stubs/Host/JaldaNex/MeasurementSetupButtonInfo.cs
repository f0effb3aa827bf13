// Stand-in for the host's measurement setup button images (namespace JaldaNex).
namespace JaldaNex
{
    /// <summary>
    /// The images of a button in the measurement setup.
    /// </summary>
    public class MeasurementSetupButtonInfo
    {
        public string DisabledImagePath { get; set; }

        public string EnabledImagePath { get; set; }

        public string SelectedImagePath { get; set; }
    }
}
