namespace ZenraRo.BBGUI.SomeIP.Utilities.General
{
    /// <summary>
    /// Represents data wich are presented by SomeIP editors 
    /// </summary>
    internal class PresentedData
    {
        private object mData;

        public PresentedData(object data)
        {
            mData = data;
        }

        public object Data
        {
            get { return mData; }
        }

    }
}
