// Stand-in for the UnityScript and Boo runtimes (UnityScript.Lang, Boo.Lang.Runtime) that the
// converted scripts call. Neither is served by a package registry; only the called members are here.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>UnityScript's growing list: an index set past the end extends it.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array() { }

		public Array(params object[] values) { items.AddRange(values); }

		public int length
		{
			get { return items.Count; }
			set
			{
				while (items.Count < value) items.Add(null);
				if (items.Count > value) items.RemoveRange(value, items.Count - value);
			}
		}

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				if (index >= items.Count) length = index + 1;
				items[index] = value;
			}
		}

		public void push(object value) { items.Add(value); }
		public void Push(object value) { items.Add(value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void Clear() { items.Clear(); }
		public void clear() { items.Clear(); }
		public void Sort(Comparison<object> comparison) { items.Sort(comparison); }

		public IEnumerator GetEnumerator() { return new Enumerator(this); }

		internal sealed class Enumerator : IEnumerator
		{
			readonly Array array;
			int index = -1;
			public Enumerator(Array array) { this.array = array; }
			public object Current { get { return array.items[index]; } }
			public bool MoveNext() { return ++index < array.items.Count; }
			public void Reset() { index = -1; }
			public void Set(object value) { array.items[index] = value; }
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object value)
		{
			return ((IEnumerable)value).GetEnumerator();
		}

		/// <summary>Writes the loop variable back into the array being walked.</summary>
		public static void Update(IEnumerator enumerator, object value)
		{
			Array.Enumerator e = enumerator as Array.Enumerator;
			if (e != null) e.Set(value);
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, Type toType)
		{
			if (value == null || toType.IsInstanceOfType(value)) return value;
			return Convert.ChangeType(value, toType);
		}

		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}
