// Stand-in for the two script runtime helpers that src/ calls (Boo.Lang.Runtime.RuntimeServices
// and UnityScript.Lang.Extensions), doing their work plainly.
using System;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value) => Convert.ToSingle(value);
	}
}

namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(Array a) => a.Length;
	}
}
