// Stand-in for the UnityScript runtime's dynamic Array (UnityScript.Lang.Array), the members the
// game calls: writing one past the end grows it, as the script language's arrays do.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length { get { return items.Count; } }

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void Reverse() { items.Reverse(); }
	}
}
