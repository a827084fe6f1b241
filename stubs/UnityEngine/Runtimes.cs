// Stand-ins for Unity's two script runtimes, which no registry serves: UnityScript's builtins and Boo's
// runtime services. Only the members that the game's scripts call.
using System;

namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(int value) => value;
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs) => operatorName switch
		{
			"op_Subtraction" => Convert.ToSingle(lhs) - Convert.ToSingle(rhs),
			_ => throw new NotSupportedException(operatorName),
		};

		public static int UnboxInt32(object value) => (int)Convert.ToDouble(value);
	}
}
