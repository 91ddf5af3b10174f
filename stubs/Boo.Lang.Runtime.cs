// Stand-in for Boo.Lang.Runtime, the late-binding runtime under UnityScript, which no registry serves:
// only what the game scripts call, done by reflection.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        // Sets a field or property by name, converting the value to its type.
        public static object SetProperty(object target, string name, object value)
        {
            FieldInfo field = target.GetType().GetField(name);
            if (field != null)
                field.SetValue(target, Coerce(value, field.FieldType));
            else
            {
                PropertyInfo property = target.GetType().GetProperty(name);
                property.SetValue(target, Coerce(value, property.PropertyType));
            }
            return value;
        }

        public static string op_Addition(string left, object right) => left + right;

        internal static object Coerce(object value, Type type) =>
            value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type);
    }
}
