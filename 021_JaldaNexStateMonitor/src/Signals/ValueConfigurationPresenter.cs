/*
 * Presents one ValueConfiguration, meaning a value condition paired with a color, as editable text
 * and color for a grid or list. Each setter writes to the wrapped ValueConfiguration, raises
 * PropertyChanged, then passes the wrapped object to the owning presenter's
 * UpdateValueConfiguraton, which forwards it to the owner's color configuration. Editing is tied
 * to whether the owner's signal is active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using JaldaNex.StateMonitor.Utils;


namespace JaldaNex.StateMonitor.Signals
{
    internal class ValueConfigurationPresenter : INotifyPropertyChanged
    {
        #region private members
        private ValueConfiguration mValueConfig;
        private ObjectConfigurationPresenterBase mOwner;
        #endregion

        #region Properties

        public Color AssignedColor
        {
            get
            {
                return mValueConfig.Color;
            }
            set
            {
                mValueConfig.Color = value;
                OnPropertyChanged("AssignedColor");
                mOwner.UpdateValueConfiguraton(this);
            }
        }

        /// <summary>
        /// If the text fails to parse, nothing is changed, but PropertyChanged and the owner update
        /// still run, so bound controls reread the old text.
        /// </summary>
        public string ValueText
        {
            get
            {
                return GetFormattedValueText();
            }
            set
            {
                SetValueText(value);
                OnPropertyChanged("ValueText");
                mOwner.UpdateValueConfiguraton(this);
            }
        }

        public ValueConfiguration Owner
        {
            get
            { return mValueConfig; }
        }

        /// <summary>
        /// Enabled and ColorValueDefinitionsEnabled both simply mirror Item.Active on the owner.
        /// </summary>
        public bool Enabled
        {
            get
            { return mOwner.Item.Active; }
        }

        public bool ColorValueDefinitionsEnabled
        {
            get
            { return mOwner.Item.Active; }
        }
        #endregion

        #region Constructor
        internal ValueConfigurationPresenter(ValueConfiguration vc, ObjectConfigurationPresenterBase owner)
        {
            mValueConfig = vc;
            mOwner = owner;
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Parser.ParseColorValue supplies the condition type and both limits. The three values are
        /// written only when it returns true, so a failed parse never leaves a partly updated
        /// configuration.
        /// </summary>
        private void SetValueText(string value)
        {
            double lowerValue; double upperValue;
            ColorCondition.ConditionType ct;
            if (Utils.Parser.ParseColorValue(value, out lowerValue, out upperValue, out ct))
            {
                mValueConfig.Condition.Condition = ct;
                mValueConfig.Value.LowerLimit = lowerValue;
                mValueConfig.Value.UpperLimit = upperValue;
            }
        }

        /// <summary>
        /// Only CondInRange uses UpperLimit, formatted as "&lt;lower&gt; - &lt;upper&gt;". Every
        /// other condition shows an operator prefix before LowerLimit; for example
        /// CondGreaterOrEqual gives "&gt;= " followed by the lower value. CondEquals uses a single
        /// leading space instead of an operator, and an unknown condition returns an empty string.
        /// </summary>
        private string GetFormattedValueText()
        {
            switch (mValueConfig.Condition.Condition)
            {
                case ColorCondition.ConditionType.CondEquals:
                    return " " + GetValueText(mValueConfig.Value.LowerLimit);
                case ColorCondition.ConditionType.CondSmallerOrEqual:
                    return "<= " + GetValueText(mValueConfig.Value.LowerLimit);
                case ColorCondition.ConditionType.CondGreaterOrEqual:
                    return ">= " + GetValueText(mValueConfig.Value.LowerLimit);
                case ColorCondition.ConditionType.CondSmaller:
                    return "< " + GetValueText(mValueConfig.Value.LowerLimit);
                case ColorCondition.ConditionType.CondGreater:
                    return "> " + GetValueText(mValueConfig.Value.LowerLimit);
                case ColorCondition.ConditionType.CondInRange:
                    return GetValueText(mValueConfig.Value.LowerLimit) + " - " +
                             GetValueText(mValueConfig.Value.UpperLimit);
                default:
                    return String.Empty;
            }
        }

        /// <summary>
        /// Each limit is shown through ValueColorDefinitionPresenter, together with the symbolic
        /// value the owner's ValueDescription gives for that number.
        /// </summary>
        private string GetValueText(double val)
        {
            ValueColorDefinitionPresenter desc = new ValueColorDefinitionPresenter(
                mOwner.Item.ValueDescription.GetSymbolicValue(val), val);
            return desc.ToString();
        }

        #endregion

        #region INotifyPropertyChanged Members

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }
}
