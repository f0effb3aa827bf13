using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// Reaches the members the tests drive that the parts keep non-public: a field, else a property, of the
/// type or of its base types (the most derived first), and a method by name and argument count. An object
/// gives its instance and static members, a Type its static ones.
/// </summary>
internal static class Reflect
{
    private const BindingFlags cAll = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly;

    public static object Get(object target, string name)
    {
        object instance = target is Type ? null : target;
        for (Type type = TypeOf(target); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, cAll);
            if (field != null)
                return field.GetValue(instance);
            PropertyInfo property = type.GetProperty(name, cAll);
            if (property != null)
                return property.GetValue(instance);
        }
        throw new MissingMemberException(TypeOf(target).Name, name);
    }

    public static T Get<T>(object target, string name)
    {
        return (T)Get(target, name);
    }

    public static void Set(object target, string name, object value)
    {
        object instance = target is Type ? null : target;
        for (Type type = TypeOf(target); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, cAll);
            if (field != null)
            {
                field.SetValue(instance, value);
                return;
            }
            PropertyInfo property = type.GetProperty(name, cAll);
            if (property != null)
            {
                property.SetValue(instance, value);
                return;
            }
        }
        throw new MissingMemberException(TypeOf(target).Name, name);
    }

    /// <summary>
    /// Invokes the method of that name and argument count; of overloads with the same count, the first
    /// the arguments fit.
    /// </summary>
    public static object Call(object target, string name, params object[] args)
    {
        args = args ?? new object[0];
        var methods = new List<MethodInfo>();
        for (Type type = TypeOf(target); type != null; type = type.BaseType)
            methods.AddRange(type.GetMethods(cAll).Where(m => m.Name == name && m.GetParameters().Length == args.Length));
        MethodInfo method = methods.FirstOrDefault(m => Fits(m, args)) ?? methods.FirstOrDefault();
        if (method == null)
            throw new MissingMethodException(TypeOf(target).Name, name);
        return method.Invoke(target is Type ? null : target, args);
    }

    private static Type TypeOf(object target)
    {
        return target as Type ?? target.GetType();
    }

    private static bool Fits(MethodInfo method, object[] args)
    {
        return method.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok);
    }
}
