// Stands in for the UnityScript runtime that the decompiled scripts call: Boo.Lang (imported only),
// Boo.Lang.Runtime.RuntimeServices (the dynamic "+" and the cast), and UnityScript.Lang (the growable Array and
// the ".length" helpers). Only what the scripts call is here.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's "+" when one side is a string: both sides are joined as text.
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(string lhs, object rhs)
		{
			return lhs + rhs;
		}

		public static string op_Addition(object lhs, string rhs)
		{
			return lhs + rhs;
		}

		// UnityScript's implicit cast of an untyped value to the declared type (the scripts cast only text to string).
		public static object Coerce(object value, Type toType)
		{
			return value;
		}
	}
}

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

	// UnityScript's ".length" on arrays and strings.
	public static class Extensions
	{
		public static int get_length(System.Array array)
		{
			return array.Length;
		}

		public static int get_length(string text)
		{
			return text.Length;
		}
	}
}
