/*
 * Plain record of one legend axis: id, name, caption and color.
 */
namespace JaldaNex.Graphic
{
    public class LegendAxisDataNet
    {
        public int mAxisId;
        public string mAxisName;
        public string mAxisCaption;
        public int mAxisColor;
    }
}
