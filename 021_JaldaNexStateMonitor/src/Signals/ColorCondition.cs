/*
 * Wraps a comparison kind used for coloring and derives from it whether the comparison needs one
 * value or a range. The constructor and the Condition setter both go through SetValueType, so
 * ConditionValueType stays in step with Condition. GetValues returns one instance per comparison
 * kind, in enum declaration order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace JaldaNex.StateMonitor.Signals
{
   internal class ColorCondition
   {
      internal enum ConditionType
      {
         CondEquals,
         CondSmallerOrEqual,
         CondGreaterOrEqual,
         CondSmaller,
         CondGreater,
         CondInRange
      }

      internal enum ValueType
      {
         Single,
         Range
      }

      private ValueType mValueType;
      private ConditionType mType;

      public ValueType ConditionValueType { get { return mValueType; } }
      public ConditionType Condition
      {
         get { return mType; }
         set
         {
            // Recomputes the value type only on a real change, so assigning the same condition
            // again does nothing.
            if (mType != value)
            {
               mType = value;
               SetValueType();
            }
         }
      }

      public ColorCondition() : this(ConditionType.CondEquals) { }
      public ColorCondition(ConditionType type) { mType = type; SetValueType(); }

      public static ColorCondition[] GetValues()
      {
         var list = new List<ColorCondition>();

         foreach(var condition in Enum.GetValues(typeof(ConditionType)))
         {
            list.Add(new ColorCondition((ConditionType)condition));
         }

         return list.ToArray();
      }

      /// <summary>
      /// Maps CondInRange to Range and the five single-bound comparisons to Single; for example,
      /// switching from CondGreater to CondInRange flips the value type from Single to Range.
      /// </summary>
      void SetValueType()
      {
         switch(mType)
         {
            case ConditionType.CondEquals:
            case ConditionType.CondSmallerOrEqual:
            case ConditionType.CondGreaterOrEqual:
            case ConditionType.CondSmaller:
            case ConditionType.CondGreater:
               mValueType = ValueType.Single;
               break;

            case ConditionType.CondInRange:
               mValueType = ValueType.Range;
               break;

            default: break;
         }

      }
   }
}
