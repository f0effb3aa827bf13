namespace JaldaNex.StateMonitor.Rendering
{
    /// <summary>
    /// A rectangle given by its top left point, width and height.
    /// </summary>
    public class Rectangle<T>
    {
        public Point<T> location;
        public T width;
        public T height;

        public Rectangle()
        {
        }

        public Rectangle(T x, T y, T width, T height)
        {
            location = new Point<T>(x, y);
            this.width = width;
            this.height = height;
        }
    }
}
