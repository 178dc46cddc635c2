// Stand-in for the Boo.Lang and UnityScript.Lang runtime helpers that code turned from UnityScript
// calls, written for this project: late-bound member access done by reflection.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		// A field or property of that name, looked up from the target's own type down to object.
		static MemberInfo Member(object target, string name)
		{
			for (Type type = target.GetType(); type != null; type = type.BaseType)
			{
				MemberInfo member = (MemberInfo)type.GetProperty(name, Members) ?? type.GetField(name, Members);
				if (member != null) return member;
			}
			throw new MissingMemberException(target.GetType().Name, name);
		}

		public static object GetProperty(object target, string name)
		{
			MemberInfo member = Member(target, name);
			return member is PropertyInfo property ? property.GetValue(target) : ((FieldInfo)member).GetValue(target);
		}

		public static object SetProperty(object target, string name, object value)
		{
			MemberInfo member = Member(target, name);
			if (member is PropertyInfo property) property.SetValue(target, value);
			else ((FieldInfo)member).SetValue(target, value);
			return value;
		}

		// The scripts call only subtraction, on numbers.
		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName != "op_Subtraction") throw new NotSupportedException(operatorName);
			return Convert.ToSingle(lhs) - Convert.ToSingle(rhs);
		}

		public static float UnboxSingle(object value) => Convert.ToSingle(value);

		public static object Coerce(object value, Type toType) => value == null || toType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, toType);

		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
			target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
	}
}
