// Stands in for the UnityScript runtime that the scripts call: UnityScript.Lang's growable Array. Only what the
// scripts call is here.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	// UnityScript's growable untyped list.
	public class Array
	{
		private readonly List<object> items = new List<object>();

		public int Count
		{
			get { return items.Count; }
		}

		public object this[int index]
		{
			get { return items[index]; }
		}

		public void Add(object item)
		{
			items.Add(item);
		}

		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}
	}
}
