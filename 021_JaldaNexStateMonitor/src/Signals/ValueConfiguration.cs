/*
 * Holds one coloring rule: a lower and an upper limit, the comparison applied to them, and the
 * color to show. It also provides custom serialization and value equality. The streaming context
 * must carry a SerializationVersion, because both writing and reading use it to choose the color
 * format. Versions below 4.6.2 store a plain Color, and newer ones store the StateTrackerColor
 * object.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

using JaldaNex.Serialization;
using JaldaNex.StateMonitor.Utils;

namespace JaldaNex.StateMonitor.Signals
{
   [Serializable]
   [Versionable(1,0,1)]
   class ValueConfiguration : ISerializable, IEquatable<ValueConfiguration>
   {
      private ValueField mValue;
      private ColorCondition mCondition;
      private StateTrackerColor mColor;

      public ValueField Value { get { return mValue; } set { mValue = value; } }
      public ColorCondition Condition { get { return mCondition; } set { mCondition = value; } }
      public Color Color { get { return mColor.ToColor(); } set { mColor.ColorValue = value.ToArgb(); } }

      internal ValueConfiguration()
      {
         SetDefaults();
      }

      private void SetDefaults()
      {
         mValue = new ValueField();
         mCondition = new ColorCondition();
         mColor = new StateTrackerColor(Color.White);
      }

      /// <summary>
      /// Copy constructor
      /// </summary>
      /// <param name="other">Object to copy</param>
      internal ValueConfiguration(ValueConfiguration other)
      {
         // Builds new field, condition and color objects from the source's values, so changing the
         // copy does not touch the original's objects.
         mValue = new ValueField();
         mValue.LowerLimit = other.mValue.LowerLimit;
         mValue.UpperLimit = other.mValue.UpperLimit;
         mCondition = new ColorCondition(other.mCondition.Condition);
         mColor = new StateTrackerColor(other.mColor.ToColor());
      }

      public void GetObjectData(SerializationInfo info, StreamingContext context)
      {
         info.AddValue("LowerLimit", mValue.LowerLimit);
         info.AddValue("UpperLimit", mValue.UpperLimit);
         info.AddValue("Condition", mCondition.Condition);

         // For versions older than 4.6.2, the color is written as a Color together with an extra
         // mProminent entry set to false.
         if (!((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 6, 2))
         {
            info.AddValue("mColor", mColor.ToColor());
            info.AddValue("mProminent", false);
         }
         else
         {
            info.AddValue("mColor", mColor);
         }
      }

      protected ValueConfiguration(SerializationInfo info, StreamingContext context)
      {
         // Defaults come first so that every field holds an object even if a read below throws and
         // the catch skips the remaining assignments.
         SetDefaults();

         try
         {
            SerializationVersion version = (SerializationVersion)info.GetValue("SerializationVersion", typeof(SerializationVersion));

            mValue.LowerLimit = info.GetDouble("LowerLimit");
            mValue.UpperLimit = info.GetDouble("UpperLimit");
            mCondition = new ColorCondition((ColorCondition.ConditionType)info.GetValue("Condition", typeof(ColorCondition.ConditionType)));

            // Must mirror the branch in GetObjectData: the same 4.6.2 threshold decides whether
            // mColor is read as a Color and wrapped, or read directly as a StateTrackerColor.
            if (!((SerializationVersion)context.Context).IsGreaterOrEqualTo(4, 6, 2))
            {
               mColor = new StateTrackerColor((Color)info.GetValue("mColor", typeof(Color)));
            }
            else
            {
               mColor = (StateTrackerColor)info.GetValue("mColor", typeof(StateTrackerColor));
            }

         }
         catch(Exception ex)
         {
            MessageBox.Show(ex.ToString());

         }
      }

      /// <summary>
      /// Compares the two limits, the condition kind and the stored ARGB color value. The value
      /// type is not compared, because it follows from the condition.
      /// </summary>
      public bool Equals(ValueConfiguration other)
      {
         bool result = true;

         result = result && mValue.LowerLimit == other.mValue.LowerLimit;
         result = result && mValue.UpperLimit == other.mValue.UpperLimit;
         result = result && mCondition.Condition == other.mCondition.Condition;
         result = result && mColor.ColorValue == other.mColor.ColorValue;

         return result;
      }
   }
}
