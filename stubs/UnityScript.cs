// Stand-in for UnityScript.Lang, the UnityScript runtime library: the script Array and
// UnityBuiltins.parseInt, with only the members that the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang {

	public class Array {
		readonly List<object> items = new List<object>();

		/// <summary>Setting past the end grows the array, as a script Array does.</summary>
		public object this[int index] {
			get { return items[index]; }
			set {
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}

		/// <summary>Orders the items ascending.</summary>
		public void sort () {
			items.Sort(Comparer<object>.Default);
		}
	}

	public static class UnityBuiltins {
		public static int parseInt (string value) {
			return int.Parse(value);
		}
	}
}
