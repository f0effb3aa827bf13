using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using ZenraRo.SensorConfigurator.Source.Common.CopyPaste;
using ZenraRo.SensorConfigurator.Source.Configuration.I2C;
using ZenraRo.SensorConfigurator.Source.Configuration.Psi5;
using ZenraRo.SensorConfigurator.Source.Configuration.Spi;

namespace ZenraRo.SensorConfigurator.Source.Common
{
  internal class Utils
  {
    #region Methods

    public static uint CalculateFrameLengthUs(uint channelKbps, uint frameBitCount)
    {
      // The channel rate is in kbit/s, so bits divided by bits per second gives seconds. For
      // example 1000 kbps and 20 bits give 20 us; the result is truncated toward zero, so 1000
      // kbps and 25 bits give 25 us while 3 bits at 1000 kbps give 3 us. A rate of zero divides by
      // zero.
      double frameLengthS = (1.0 / (channelKbps * 1000)) * frameBitCount;
      double frameLengthUs = frameLengthS * 1e6;
      return (uint)frameLengthUs;
    }

    public static void ComputeMinAndMaxValues(int numBits, bool isSigned, double scalingFactor, double scalingOffset, out double min, out double max)
    {
      // The raw minimum and maximum are taken crosswise, but the Max and Min below sort the scaled
      // results, so this does not matter. A negative factor also swaps the ends. For example 8
      // signed bits with factor 0.5 and offset 10 give -54..73.5.
      double minRawValue = GetMaxValue(numBits, isSigned);
      double maxRawValue = GetMinValue(numBits, isSigned);

      double minValue = minRawValue * scalingFactor + scalingOffset;
      double maxValue = maxRawValue * scalingFactor + scalingOffset;

      max = Math.Max(maxValue, minValue);
      min = Math.Min(maxValue, minValue);
    }

    /// <summary>
    /// Copies a list of objects that implement the ICopyable interface.
    /// </summary>
    public static BindingList<T> CopyBindingList<T>(BindingList<T> source) where T : class
    {
      BindingList<T> list = new BindingList<T>();

      // Items that do not implement ICopyable, or whose copy is not a T, are silently dropped, so
      // the result can be shorter than the source.
      foreach (T item in source)
      {
        if (item is ICopyable)
        {
          ICopyable cp = item as ICopyable;
          T copy = cp.Copy() as T;

          if (copy != null)
            list.Add(copy);
        }
      }

      return list;
    }

    /// <summary>
    /// Copies a list of objects that implement the ICopyable interface.
    /// </summary>
    public static List<T> CopyList<T>(List<T> source) where T : class
    {
      List<T> list = new List<T>();

      foreach (T item in source)
      {
        if (item is ICopyable)
        {
          ICopyable cp = item as ICopyable;
          T copy = cp.Copy() as T;

          if (copy != null)
            list.Add(copy);
        }
      }

      return list;
    }

    public static void CopyProperties(Type type, object from, object to)
    {
      // Only the type and its direct base type are walked, so fields declared two or more levels
      // up are not copied. Reference fields are copied by reference, so both objects then share
      // the same child objects.
      List<FieldInfo> fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).ToList<FieldInfo>();

      if (type.BaseType != null)
        fields.AddRange(type.BaseType.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));

      foreach (FieldInfo field in fields)
      {
        field.SetValue(to, field.GetValue(from));
      }
    }

    public static bool DoPsi5SlotsOverlap(Psi5TimeSlotConfig ts1, Psi5TimeSlotConfig ts2)
    {
      // Slots are closed intervals, so touching end points count as overlap. The test checks
      // whether ts1's start or end lies inside ts2, or ts2's start lies inside ts1.
      if (ts1.StartTimeUs >= ts2.StartTimeUs && ts1.StartTimeUs <= ts2.GetEndTime())
        return true;
      else if (ts1.GetEndTime() >= ts2.StartTimeUs && ts1.GetEndTime() <= ts2.GetEndTime())
        return true;
      else if (ts2.StartTimeUs >= ts1.StartTimeUs && ts2.StartTimeUs <= ts1.GetEndTime())
        return true;
      else
        return false;
    }

    /// <summary>
    /// Ends are exclusive (offset plus length). For example bits 0..8 and 8..16 do not overlap,
    /// while 0..8 and 7..9 do.
    /// </summary>
    private static bool DoSignalsOverlap(uint s1Start, uint s1End, uint s2Start, uint s2End)
    {
      // s2 covers exactly the same Bits
      if (s1Start == s2Start)
        return true;

      // s2 starts after s1, but ends before s1 ends
      if (s2Start > s1Start && s2Start < s1End)
        return true;

      // s1 starts after s2, but ends before s2 ends
      if (s1Start > s2Start && s1Start < s2End)
        return true;

      // s2 covers the whole s1 signal
      if (s2Start < s1Start && s2End >= s1End)
        return true;

      // s1 covers the whole s2 signal
      if (s1Start < s2Start && s1End >= s2End)
        return true;

      return false;
    }

    public static bool DoSignalsOverlap(SpiSignalConfig s1, SpiSignalConfig s2)
    {
      return DoSignalsOverlap(s1.OffsetBits, s1.OffsetBits + s1.LengthBits, s2.OffsetBits, s2.OffsetBits + s2.LengthBits);
    }

    public static bool DoSignalsOverlap(I2CSignalConfig s1, I2CSignalConfig s2)
    {
      return DoSignalsOverlap(s1.OffsetBits, s1.OffsetBits + s1.LengthBits, s2.OffsetBits, s2.OffsetBits + s2.LengthBits);
    }

    /// <summary>
    /// Gets a string representation of an exception that also includes the stack trace and the inner exception.
    /// </summary>
    /// <param name="ex">The exception to convert</param>
    /// <param name="includeInnerException">Include the inner exception in the string output?</param>
    /// <param name="includeStackTrace">Include the additional stack trace message in the string output?</param>
    /// <returns>Detailed string representation of an exception</returns>
    public static string ExceptionToString(Exception ex, bool includeInnerException = false, bool includeStackTrace = false)
    {
      StringBuilder sbRet = new StringBuilder("");

      sbRet.Append(ex.Message);

      if (includeInnerException && (ex.InnerException != null))
      {
        sbRet.Append(Environment.NewLine); sbRet.Append(Environment.NewLine);
        sbRet.Append("Inner exception:" + Environment.NewLine);
        sbRet.Append(ex.InnerException.Message);
      }

      if (includeStackTrace && !string.IsNullOrEmpty(ex.StackTrace))
      {
        sbRet.Append(Environment.NewLine); sbRet.Append(Environment.NewLine);
        sbRet.Append("Stack trace:" + Environment.NewLine);
        sbRet.Append(ex.StackTrace);
      }

      return sbRet.ToString();
    }

    /// <summary>
    /// Tries to guess a name for a given entity depending on its siblings.
    /// </summary>
    public static string FindFreeItemName(Func<string, Boolean> checkerFunction, string baseName)
    {
      // The base name is a format string whose {0} receives the counter, so names are tried from 1
      // to 255. An empty string means every candidate was taken.
      for (int i = 1; i < 256; ++i)
      {
        string name = string.Format(CultureInfo.InvariantCulture, baseName, i);

        if (checkerFunction(name))
        {
          return name;
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// Tries to guess a name for a copied item depending on its siblings.
    /// </summary>
    public static string FindFreeNameCopied(string originalName, List<string> usedNames)
    {
      string suggestedName = string.Format(CultureInfo.InvariantCulture, Resources.Strings.FixedStrings.DefaultCopiedItemName, originalName);

      if (usedNames.All(usedName => usedName != suggestedName))
      {
        return suggestedName;
      }

      // The first copy gets the plain copied name; later ones append 2..1023 directly to it. Empty
      // means all were used.
      for (int i = 2; i < 1024; ++i)
      {
        suggestedName = string.Format(CultureInfo.InvariantCulture, Resources.Strings.FixedStrings.DefaultCopiedItemName, originalName) + i;

        if (usedNames.All(usedName => usedName != suggestedName))
        {
          return suggestedName;
        }
      }

      return string.Empty;
    }

    /// <summary>
    /// Adds all occurrences of a certain target type to a list by recursively browsing a hierarchy of objects.
    /// </summary>
    /// <typeparam name="T">The type of value to look up</typeparam>
    /// <param name="items">The items list to add matches of type T to</param>
    /// <param name="root">For the first call this is usually the root object containing the entire hierarchy.
    /// In subsequent (recursive) calls this is an object along the object tree.</param>
    public static void FlattenObjectHierarchy<T>(List<T> items, Object root)
    {
      // Null children end the recursion.
      if (root == null)
        return;

      // Contains stops cycles, so an object of type T that has already been collected is neither
      // added nor walked again. Objects that are not T are not tracked, so a cycle through non-T
      // objects recurses without end.
      if (root is T)
      {
        if (items.Contains((T)root))
          return;
        else
          items.Add((T)root);
      }

      PropertyInfo[] properties = root.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

      foreach (PropertyInfo childProperty in properties)
      {
        // Strings are skipped because they are classes and enumerable, which would otherwise walk
        // their characters.
        if (childProperty.PropertyType.IsClass && (childProperty.PropertyType != typeof(string)))
        {
          if (childProperty.PropertyType.GetInterfaces().Contains(typeof(System.Collections.IEnumerable)))
          {
            //--> This is a collection
            System.Reflection.MethodInfo getMethod = childProperty.GetGetMethod();

            // Indexer properties take parameters and cannot be invoked without an argument, so
            // they are skipped.
            if (!getMethod.IsStatic && getMethod.GetParameters().Length == 0)
            {
              System.Collections.IEnumerable coll = (System.Collections.IEnumerable)getMethod.Invoke(root, null);

              if (coll != null)
              {
                foreach (object child in coll)
                {
                  FlattenObjectHierarchy(items, child);
                }
              }
            }
          }
          else
          {
            // Calling the getter of every public property can run arbitrary getter code.
            FlattenObjectHierarchy(items, childProperty.GetValue(root, null));
          }
        }
      }
    }

    /// <summary>
    /// For example 8 bits give 127 when signed and 255 when unsigned.
    /// </summary>
    public static double GetMaxValue(int numBits, bool isSigned)
    {
      if (isSigned)
        return Math.Pow(2, (double)(numBits - 1)) - 1;
      else
        return Math.Pow(2, (double)numBits) - 1;
    }

    public static double GetMinValue(int numBits, bool isSigned)
    {
      if (isSigned)
        return -Math.Pow(2, (double)(numBits - 1));
      else
        return 0;
    }

    public static int GetSignalRawValue(double value, double factor, double offset, int lengthInBits, bool isSigned)
    {
      double minValue = Utils.GetMinValue(lengthInBits, isSigned);
      double maxValue = Utils.GetMaxValue(lengthInBits, isSigned);
      // A factor of zero is treated as if it were one.
      double rawValue = (factor != 0) ? (value - offset) / factor : value - offset;

      if (rawValue < minValue)
        rawValue = minValue;

      if (rawValue > maxValue)
        rawValue = maxValue;

      // Negative values are stored in two's complement within lengthInBits. For example -1 with 8
      // bits gives 255. The value is clamped first, so it always fits.
      if (rawValue < 0)
        rawValue = Utils.SignedToUnsigned((int)rawValue, lengthInBits);

      return (int)rawValue;
    }

    /// <summary>
    /// Inserts an item into the list, right after the specified position.
    /// If the position does not exist, inserts it to the end of the list.
    /// </summary>
    /// <param name="list">The list the item should be inserted into</param>
    /// <param name="item">The item to insert into the list</param>
    /// <param name="position">The position after which the item should be inserted. Can be NULL.
    /// If the position does not exist, the item is inserted to the end of the list.
    /// </param>
    public static void InsertIntoListAfterObject<T>(List<T> list, T item, object position) where T : class
    {
      if (position is T)
      {
        T obj = position as T;

        if (list.Contains(obj))
        {
          // When duplicates exist, IndexOf finds the first match, so the insert goes after the
          // first occurrence.
          list.Insert(list.IndexOf(obj) + 1, item);
          return;
        }
      }

      // By default, add it to the end of the list.
      // This works even if the POS was not specified.
      list.Add(item);
    }

    public static bool IsValidFileName(string filename)
    {
      if (string.IsNullOrEmpty(filename))
      {
        return false;
      }

      if (!File.Exists(filename))
      {
        return false;
      }

      return true;
    }

    public static bool IsValidSysvarName(string name)
    {
      // Must begin with a letter or underscore, followed by letters, digits or underscores only.
      return (name != null) && Regex.IsMatch(name, @"^[a-zA-Z_][a-zA-Z0-9_]*$");
    }

    /// <summary>
    /// Helper function to iterate over all possible combinations inside a collection.
    /// Useful for checking overlaps and conflicting settings.
    /// </summary>
    public static void IterateCombinations<T>(IList<T> collection, Action<T, T> action)
    {
      // Each unordered pair is visited once, and no element is paired with itself. For example 4
      // items give 6 calls.
      for (int i = 0; i < collection.Count; ++i)
      {
        for (int j = i + 1; j < collection.Count; ++j)
        {
          action(collection[i], collection[j]);
        }
      }
    }

    public static int SignedToUnsigned(int value, int numBits)
    {
      // This relies on numBits being below 32. Shift counts are taken modulo 32, so for 32 bits
      // the mask becomes zero.
      int mask = (1 << numBits) - 1;
      return value & mask;
    }
    #endregion
  }
}
