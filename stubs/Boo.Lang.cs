// Stand-in for Boo's runtime library (Boo.Lang, Boo.Lang.Runtime): the dynamic operators the
// converted scripts call through RuntimeServices.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Null-safe; numbers compare by value across numeric types; else a user == or Equals.
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs)) return true;
            if (IsNumber(lhs) && IsNumber(rhs))
            {
                if (lhs is float || lhs is double || rhs is float || rhs is double)
                    return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
                return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
            }
            MethodInfo op = FindEquality(lhs, lhs, rhs) ?? FindEquality(rhs, lhs, rhs);
            if (op != null) return (bool)op.Invoke(null, new[] { lhs, rhs });
            return lhs != null ? lhs.Equals(rhs) : rhs.Equals(lhs);
        }

        public static int UnboxInt32(object value)
        {
            if (IsNumber(value)) return Convert.ToInt32(value);
            throw new InvalidCastException("Cannot unbox " + TypeName(value) + " as int");
        }

        static bool IsNumberType(Type t)
        {
            if (t.IsEnum) return false;
            switch (Type.GetTypeCode(t))
            {
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal: return true;
                default: return false;
            }
        }
        static bool IsNumber(object o) { return o != null && IsNumberType(o.GetType()); }
        static string TypeName(object o) { return o == null ? "null" : o.GetType().FullName; }

        // A user-defined == on the type of 'owner' (or a base) that takes (lhs, rhs).
        static MethodInfo FindEquality(object owner, object lhs, object rhs)
        {
            if (owner == null) return null;
            foreach (MethodInfo m in owner.GetType().GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy))
            {
                ParameterInfo[] p = m.GetParameters();
                if (m.Name == "op_Equality" && p.Length == 2 && Accepts(p[0].ParameterType, lhs) && Accepts(p[1].ParameterType, rhs)) return m;
            }
            return null;
        }
        static bool Accepts(Type t, object value)
        {
            return value == null ? !t.IsValueType || Nullable.GetUnderlyingType(t) != null : t.IsInstanceOfType(value);
        }
    }
}
