using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.FlexRay009;
using JaldaNex.FlexRay.FilterBlock;
using Application = System.Windows.Forms.Application;

/// <summary>
/// A FlexRay filter block as the host creates it, over the test database, with reflection access to its
/// internal screens and model.
/// </summary>
public sealed class Harness : IDisposable
{
    public readonly FlexRayApplication009 App;
    public ApplicationProxy Block;

    public Harness()
    {
        App = new FlexRayApplication009(Path.Combine(Path.GetDirectoryName(typeof(Harness).Assembly.Location), "FlexRay009.xml"));
        Block = new ApplicationProxy(App);
    }

    public FlexRayFilterBlockHook009 Hook
    {
        get { return App.Hooks.Last(); }
    }

    public Control Main
    {
        get { return Block.Control; }
    }

    public object Model
    {
        get { return Get(Get(Block, "mComponent"), "Model"); }
    }

    public object Configuration
    {
        get { return Get(Block, "mConfiguration"); }
    }

    public Control View(string name)
    {
        return (Control)Get(Main, name);
    }

    public IList Filters(string list)
    {
        return (IList)Get(Model, list);
    }

    /// <summary>Runs a menu command of a screen as its menu item does.</summary>
    public void Run(string view, string command)
    {
        Call(Get(View(view), command), "Execute", null, EventArgs.Empty);
    }

    public void Dispose()
    {
        Block.Dispose();
    }

    public static object Get(object target, string name)
    {
        Type type = target.GetType();
        while (type != null)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
                return field.GetValue(target);
            PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (property != null)
                return property.GetValue(target);
            type = type.BaseType;
        }
        throw new MissingMemberException(name);
    }

    public static void Set(object target, string name, object value)
    {
        target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    public static object Call(object target, string name, params object[] args)
    {
        Type type = target.GetType();
        while (type != null)
        {
            MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method != null)
                return method.Invoke(target, args);
            type = type.BaseType;
        }
        throw new MissingMethodException(name);
    }

    /// <summary>Answers the next modal dialog of type T the way a user would.</summary>
    public static void OnDialog<T>(Action<T> answer) where T : Form
    {
        EventHandler idle = null;
        idle = delegate
        {
            T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
            if (form != null)
            {
                Application.Idle -= idle;
                answer(form);
            }
        };
        Application.Idle += idle;
    }
}
