// Stand-in for the Boo runtime, which the registry does not serve: only the member that main_menu calls.
using System;

namespace Boo.Lang.Runtime
{
	/// <summary>
	/// The scripts' string + was compiled into calls of op_Addition.
	/// </summary>
	public static class RuntimeServices
	{
		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
