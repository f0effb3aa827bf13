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
        get { return Reflect.Get(Reflect.Get(Block, "mComponent"), "Model"); }
    }

    public object Configuration
    {
        get { return Reflect.Get(Block, "mConfiguration"); }
    }

    public Control View(string name)
    {
        return (Control)Reflect.Get(Main, name);
    }

    public IList Filters(string list)
    {
        return (IList)Reflect.Get(Model, list);
    }

    /// <summary>Runs a menu command of a screen as its menu item does.</summary>
    public void Run(string view, string command)
    {
        Reflect.Call(Reflect.Get(View(view), command), "Execute", null, EventArgs.Empty);
    }

    public void Dispose()
    {
        Block.Dispose();
    }
}
