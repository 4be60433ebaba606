// Stand-in for the UnityScript runtime (Boo.Lang.Runtime.RuntimeServices, which no registry serves): the helpers
// that code compiled from UnityScript calls for +, ==, conversions and `in`.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// a new string each time, as on Mono: menuLista compares the text by reference
		public static string op_Addition(string a, string b) => new string((a + b).AsSpan());

		public static string op_Addition(string a, object b) => new string((a + b).AsSpan());

		public static string op_Addition(object a, string b) => new string((a + b).AsSpan());

		/// <summary>
		/// Equals treats a boxed int and a boxed float as different; the UnityScript runtime
		/// compares mixed numbers by value.
		/// </summary>
		public static bool EqualityOperator(object a, object b) => Equals(a, b);

		public static float UnboxSingle(object value) => Convert.ToSingle(value);

		public static bool op_Member(string item, string[] array) => Array.IndexOf(array, item) >= 0;
	}
}
