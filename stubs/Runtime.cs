// Stand-in for the two runtime libraries that Unity ships for scripts converted from UnityScript:
// UnityScript.Lang (UnityBuiltins) and Boo.Lang.Runtime (RuntimeServices). Only the members the scripts call.
namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static int parseInt(float value) => (int)value;
		public static float parseFloat(float value) => value;
	}
}

namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static bool ToBool(object o) => o is bool b ? b : o != null;
	}
}
