// Stand-in for UnityScript.Lang.Array, the list type of the language the scripts were converted
// from: made from its items, with its length and an index.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		private readonly List<object> items;

		public Array(params object[] items)
		{
			this.items = new List<object>(items);
		}

		public int length
		{
			get { return items.Count; }
		}

		/// <summary>
		/// An index outside the array throws.
		/// </summary>
		public object this[int index]
		{
			get { return items[index]; }
		}
	}
}
