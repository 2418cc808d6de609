// Stand-in for Boo.Lang.Runtime, the runtime of the language the scripts were converted from: only
// the members that the scripts call, written from those calls.
using System;
using System.Globalization;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition(string left, string right)
		{
			return left + right;
		}

		public static string op_Addition(string left, object right)
		{
			return left + Convert.ToString(right, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Multiplies two boxed numbers: a double with anything gives a double, a float with an int a
		/// float, two ints an int.
		/// </summary>
		public static object InvokeBinaryOperator(string operatorName, object left, object right)
		{
			if (operatorName != "op_Multiply")
			{
				throw new NotSupportedException(operatorName);
			}
			if (left is double || right is double)
			{
				return Convert.ToDouble(left) * Convert.ToDouble(right);
			}
			if (left is float || right is float)
			{
				return Convert.ToSingle(left) * Convert.ToSingle(right);
			}
			return Convert.ToInt32(left) * Convert.ToInt32(right);
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}
	}
}
