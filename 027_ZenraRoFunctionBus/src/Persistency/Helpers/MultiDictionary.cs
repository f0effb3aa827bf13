/*
 * Maps each key to a list of values, held in one private dictionary from key to list. Add appends
 * to a key's list, creating the list on first use, and Values flattens all lists into one
 * sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace ZenraRo.FunctionBus.Persistency.Helpers
{
	public class MultiDictionary<TKey, TValue>
	{
		public MultiDictionary() { }

		public void Clear()
		{
			dictionary.Clear();
		}
		public void Add(TKey key, TValue value)
		{
			List<TValue> valueList = null;
			if (dictionary.TryGetValue(key, out valueList)) // Key found?
			{
				valueList.Add(value);  // Add value
			}
			else // Key not found
			{
				valueList = new List<TValue> { value };  // New List for key with value
				dictionary.Add(key, valueList); // Add to dictionary
			}
		}
		/// <summary>
		/// The list handed back is the stored one, so changing it changes this collection.
		/// </summary>
		public bool TryGetValues(TKey key, out List<TValue> values)
		{
			return dictionary.TryGetValue(key, out values);
		}
		public bool ContainsKey(TKey key)
		{
			return dictionary.ContainsKey(key);
		}
		/// <summary>
		/// Scans every value of every key, comparing with Equals.
		/// </summary>
		public bool ContainsValue(TValue value)
		{
			return Values.Any(v => Equals(v, value));
		}
		public IEnumerable<TKey> Keys
		{
			get { return dictionary.Keys; }
		}
		public IEnumerable<TValue> Values
		{
			get
			{
				return from i in dictionary.Values
					   from k in i
					   select k;
			}
		}
		public List<TValue> this[TKey key]
		{
			get
			{
				List<TValue> valuesForKey = null;
				// Reading an unknown key stores an empty list, so ContainsKey then returns true
				// for it.
				if (!dictionary.TryGetValue(key, out valuesForKey))
				{
					valuesForKey = new List<TValue>();
					// Update the dictionary with the empty list
					dictionary[key] = valuesForKey;
				}
				return valuesForKey;
			}
			set
			{
				// Replaces the key's whole list instead of appending to it.
				dictionary[key] = value;
			}
		}

		private Dictionary<TKey, List<TValue>> dictionary = new Dictionary<TKey, List<TValue>>();
	}
}
