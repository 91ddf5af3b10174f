// Stand-in for UnityScript.Lang, the UnityScript runtime library, which no registry serves: late-bound
// calls by reflection and the script Array, only as the game scripts use them.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        // Calls the public method of that name whose parameters take the arguments, else one they convert to.
        public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
        {
            MethodInfo[] candidates = target.GetType().GetMethods().Where(m => m.Name == name && m.GetParameters().Length == args.Length).ToArray();
            MethodInfo method = candidates.FirstOrDefault(m => m.GetParameters().All(p => args[p.Position] == null || p.ParameterType.IsInstanceOfType(args[p.Position])))
                ?? candidates.FirstOrDefault() ?? throw new MissingMethodException(target.GetType().Name, name);
            return method.Invoke(target, method.GetParameters().Select(p => RuntimeServices.Coerce(args[p.Position], p.ParameterType)).ToArray());
        }

        public static object GetProperty(object target, string name)
        {
            PropertyInfo property = target.GetType().GetProperty(name);
            return property != null ? property.GetValue(target) : target.GetType().GetField(name).GetValue(target);
        }
    }

    public class Array : ArrayList
    {
        public int length => Count;
    }
}
