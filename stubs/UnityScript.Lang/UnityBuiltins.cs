// Stand-in for UnityScript's built-in functions that the converted scripts call.
namespace UnityScript.Lang {

	public static class UnityBuiltins {

		// The whole part of the number, as UnityScript's parseInt gives it.
		public static int parseInt (float value) {
			return (int) value;
		}
	}
}
