// Stand-in for Boo's runtime library (Boo.Lang, Boo.Lang.Runtime): the dynamic operators the
// converted scripts call through RuntimeServices.
using System;
using System.Globalization;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Concatenation when either side is a string, else numeric addition.
        public static string op_Addition(string lhs, string rhs) { return lhs + rhs; }
        public static string op_Addition(string lhs, object rhs) { return lhs + rhs; }
        public static string op_Addition(object lhs, string rhs) { return lhs + rhs; }
        public static object op_Addition(object lhs, object rhs)
        {
            if (lhs is string || rhs is string) return string.Concat(lhs, rhs);
            if (!IsNumber(lhs) || !IsNumber(rhs))
                throw new InvalidOperationException("Operator + cannot be applied to " + TypeName(lhs) + " and " + TypeName(rhs));
            if (lhs is decimal || rhs is decimal) return Convert.ToDecimal(lhs) + Convert.ToDecimal(rhs);
            if (lhs is double || rhs is double) return Convert.ToDouble(lhs) + Convert.ToDouble(rhs);
            if (lhs is float || rhs is float) return Convert.ToSingle(lhs) + Convert.ToSingle(rhs);
            if (Type.GetTypeCode(lhs.GetType()) > TypeCode.Int32 || Type.GetTypeCode(rhs.GetType()) > TypeCode.Int32)
                return Convert.ToInt64(lhs) + Convert.ToInt64(rhs);
            return Convert.ToInt32(lhs) + Convert.ToInt32(rhs);
        }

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

        // The value if already of the type; numbers convert; ToString for string; null stays null;
        // anything else is returned as it is (the caller's cast then fails).
        public static object Coerce(object value, Type toType)
        {
            if (value == null || toType.IsInstanceOfType(value)) return value;
            if (toType == typeof(string)) return value.ToString();
            if (IsNumber(value) && IsNumberType(toType)) return Convert.ChangeType(value, toType, CultureInfo.InvariantCulture);
            return value;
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
