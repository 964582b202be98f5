// Stand-in for Boo's runtime helper that the scripts converted from UnityScript call: the "+"
// of two operands, which joins their text when one of them is a string.
namespace Boo.Lang.Runtime {

	public static class RuntimeServices {

		public static string op_Addition (object lhs, object rhs) {
			return string.Concat (lhs, rhs);
		}
	}
}
