namespace JaldaNex.J1587.FilterBlock
{
    /// <summary>
    /// Dialog for a single-parameter filter entry. ID, ParameterType and Channel hold the result
    /// once the dialog closes with OK.
    /// </summary>
    public class AddRawParameterFilterWindow : AddRawFilterWindow
    {
        private int mID;
        public int ID { get { return mID; } }

        private Parameters.ParameterType mParameterType;
        internal Parameters.ParameterType ParameterType { get { return mParameterType; } }

        internal AddRawParameterFilterWindow(FilterBlockComponent component)
            : base(component, TextResources.COL_PARAMETER, TextResources.TEXT_MSG_INVALID_PID, TextResources.CMD_ADD_PARAMETER_FILTER)
        {
            mID = 0;
            mParameterType = Parameters.ParameterType.None;
            IDText = Utils.GetParameterAsText(mID, mParameterType, HexadecimalNumberDisplay);
        }

        /// <summary>
        /// mID and mParameterType change only on successful parsing.
        /// </summary>
        protected override bool TakeID(string text, bool hexadecimal)
        {
            uint parameter;
            Parameters.ParameterType type;
            if (Utils.GetValidParameterFromHexDecText(text, hexadecimal, out parameter, out type))
            {
                mID = (int)parameter;
                mParameterType = type;
                return true;
            }
            return false;
        }
    }
}
