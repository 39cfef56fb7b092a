// Stand-in for the Boo runtime helpers that two scripts call (scriptLOD, scriptLevel1Score): not the
// Boo runtime. No package serves them; `using Boo.Lang;` only needs the namespace to exist.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Concatenates, as the script language's + does for a string and a value.</summary>
		public static string op_Addition(string lhs, object rhs) => lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);

		public static int UnboxInt32(object value) => Convert.ToInt32(value, CultureInfo.InvariantCulture);
	}
}
