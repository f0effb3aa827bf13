// Stand-in for the maker's curve editor point (namespace JaldaNex.GraphicalEditor.Model).
namespace JaldaNex.GraphicalEditor.Model
{
    /// <summary>
    /// A point of a curve: time and value.
    /// </summary>
    public class DataPoint
    {
        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }
}
