/*
 * Adds or subtracts two values with dynamic binding, so runtime operand types pick the operator.
 */
using System.Linq.Expressions;
using System.Dynamic;

namespace XmlDescriptors.XmlDefinitions
{
	public static class XmlDataOperators
	{
		public static dynamic Add(dynamic a, dynamic b)
		{
			return a + b;
		}

		public static dynamic Substract(dynamic a, dynamic b)
		{
			return a - b;
		}
	}
}
