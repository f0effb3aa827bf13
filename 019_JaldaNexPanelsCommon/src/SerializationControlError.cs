/*
 * Serialization error tied to a control. It keeps the control and its name alongside the severity
 * and message held by SerializationError, and builds its description from a format that includes
 * the name only when one is given.
 */
using System.Windows.Forms;

namespace JaldaNex.Panels.Common
{
	public class SerializationControlError : SerializationError
    {
        #region DataMembers

        private Control m_Control;
        private string m_ControlName = "";
        
        #endregion DataMembers

        #region Constructors

        public SerializationControlError(Severity severity, Control control, string controlName, 
            string errorMessage) 
            :base(severity, errorMessage)
        {
            m_Control = control;
            m_ControlName = controlName;
		}
        
        #endregion Constructors

        #region Properties

        public Control Control
		{
			get { return m_Control; }
		}

		public string ControlName
		{
			get { return m_ControlName; }
		}

        public override string ErrorDescription
        {
            // e.g. Label "label1" was not found. Label is no longer available.
            //      Label "label1": Text not serialized.

			get
			{
				// An empty message gives an empty description whatever the name is.
				if (m_ErrorMessage != string.Empty)
				{
					// Only an exactly empty name selects the format without a name. A null name
					// goes to the named format.
					if (m_ControlName == string.Empty)
					{
						return string.Format(GlobalStringResources.SerializationMsg,
							m_ErrorMessage);
					}

					return string.Format(GlobalStringResources.SerializationMsgWithControlName,
						m_ControlName, m_ErrorMessage);
				}

				return "";
			}
        }

        #endregion Properties
	}
}
