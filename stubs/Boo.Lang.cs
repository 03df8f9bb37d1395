// Stand-in for Boo's runtime: the one call that the converted scripts make.
namespace Boo.Lang.Runtime {
	public static class RuntimeServices {
		public static string op_Addition(string lhs, string rhs) => lhs + rhs;
	}
}
