using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HostStart.J1587Filter013;
using HostStart.Lin;
using JaldaNex.A429.IG.Controller;
using JaldaNex.A429.IG.Model;
using JaldaNex.A429.IG.Persistency;
using JaldaNex.A429.IG.View.Presenters;
using JaldaNex.Miscellaneous.InteractiveGenerator;
using Xunit;

/// <summary>
/// The jobs of the A429 interactive generator, run as the host stand-in joins it: a communicator on the
/// host's application object with a command interface that records the runtime commands, and its main
/// control. Edits go in where the view puts them (toolbar buttons, the grid's presenters, the payload
/// view's menus); the part's types are internal and are reached by reflection.
/// </summary>
public class GeneratorJobTests
{
    private static readonly Assembly sPart = typeof(CANwinCommunicator).Assembly;

    private sealed class Harness : IDisposable
    {
        public readonly J1587Application App = new J1587Application(2, new string[0]);
        public readonly HostCommandInterface Commands = new HostCommandInterface();
        public readonly CANwinCommunicator Communicator;
        public readonly Control View;

        public Harness()
        {
            Communicator = new CANwinCommunicator(App);
            Communicator.SetCommandInterface(Commands);
            View = Communicator.Control;
        }

        public object Controller
        {
            get { return Get(Communicator, "mController"); }
        }

        public object Model
        {
            get { return Get(Controller, "mModel"); }
        }

        public List<object> Items
        {
            get { return ((IEnumerable)Get(Model, "SendListItems")).Cast<object>().ToList(); }
        }

        public object Grid
        {
            get { return Get(View, "SendItemGridControl"); }
        }

        public FramePresenter Presenter(int index)
        {
            return (FramePresenter)Get(Items[index], "FramePresenter");
        }

        public object Frame(int index)
        {
            return Get(Items[index], "Frame");
        }

        public void Click(object owner, string button)
        {
            ((ToolStripItem)Get(owner, button)).PerformClick();
        }

        public void AddRawWord()
        {
            Click(View, "AddRawCANFrameToolStripButton");
        }

        public void StartMeasurement()
        {
            Communicator.InitMeasurement();
            Communicator.StartMeasurement();
            Commands.Commands.Clear();
        }

        public void Dispose()
        {
            if ((bool)Get(Communicator, "IsMeasurementRunning"))
            {
                Communicator.StopMeasurement();
                Communicator.EndMeasurement();
            }
            Communicator.Dispose();
        }
    }

    private static object Get(object target, string name)
    {
        for (Type type = target.GetType(); type != null; type = type.BaseType)
        {
            FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (field != null)
                return field.GetValue(target);
            PropertyInfo property = type.GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (property != null)
                return property.GetValue(target);
        }
        throw new MissingMemberException(name);
    }

    private static void Set(object target, string name, object value)
    {
        target.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
    }

    private static object Call(object target, string name, params object[] args)
    {
        MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
            .First(m => m.Name == name && m.GetParameters().Length == args.Length
                && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(ok => ok));
        return method.Invoke(target, args);
    }

    private static object New(string type, params object[] args)
    {
        return Activator.CreateInstance(sPart.GetType(type, true), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, args, null);
    }

    private static List<VCommandType> Kinds(Harness h)
    {
        return h.Commands.Commands.Select(c => c.CommandType).ToList();
    }

    [Fact]
    public void AddRawWord_FromTheToolbar_IsInTheListAndSentDuringAMeasurement()
    {
        using (Harness h = new Harness())
        {
            h.AddRawWord();
            Assert.Equal(1, h.Items.Count);

            h.StartMeasurement();
            h.AddRawWord();

            Assert.Equal(2, h.Items.Count);
            Assert.Contains(h.Commands.Commands, c => c is IMessageAddition);
        }
    }
}
