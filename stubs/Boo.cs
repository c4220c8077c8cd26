// Stand-in for Boo.Lang.Runtime.RuntimeServices, the helpers that UnityScript's compiled code calls.
namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static int UnboxInt32(object value) { return System.Convert.ToInt32(value); }
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (lhs is System.IConvertible && rhs is System.IConvertible && !(lhs is string) && !(rhs is string))
                return System.Convert.ToDouble(lhs) == System.Convert.ToDouble(rhs);
            return object.Equals(lhs, rhs);
        }
        public static object Coerce(object value, System.Type toType)
        {
            if (toType == typeof(UnityScript.Lang.Array) && value is System.Array)
                return (UnityScript.Lang.Array)(System.Array)value;
            return value;
        }
    }
}
