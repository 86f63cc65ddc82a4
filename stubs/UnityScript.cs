// Stand-in for the UnityScript runtime that scripts converted from UnityScript still name
// (UnityScript.Lang.Array, UnityScript.Lang.UnityRuntimeServices, namespace Boo.Lang).
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>A growable list; setting an index past the end grows it.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();
		public int length { get { return items.Count; } }
		public void Add(object value) { items.Add(value); }
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}
		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	public static class UnityRuntimeServices
	{
		/// <summary>An enumerator over any enumerable; null gives an empty one.</summary>
		public static IEnumerator GetEnumerator(object value)
		{
			return value is IEnumerable e ? e.GetEnumerator() : new object[0].GetEnumerator();
		}
	}
}

namespace Boo.Lang
{
	/// <summary>Boo's list, here so that the namespace the scripts import exists.</summary>
	public class List : System.Collections.Generic.List<object> { }
}
