// Stand-in for the map ActiveX wrapper (namespace AxGPSxLib, made by aximp): the map control is a renderer that is
// not here. Mono's AxHost has no COM and throws in CreateHandle; this wrapper makes a plain window handle in its
// place and hands out, as its control object (GetOcx), the object the host stand-in's hook makes.
using System;
using System.Reflection;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace AxGPSxLib
{
    /// <summary>
    /// The map control's Windows Forms wrapper.
    /// </summary>
    public class AxGPSx : AxHost, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// Makes the map control's object for a new wrapper; set by the host (stand-in) before the map window opens.
        /// </summary>
        public static Func<object> CreateMapObject;

        private static readonly Action<Control> sCreateHandle = NonVirtual<Action<Control>>("CreateHandle");

        private static readonly Action<Control, EventArgs> sOnHandleCreated = NonVirtual<Action<Control, EventArgs>>("OnHandleCreated", typeof(EventArgs));

        private static readonly Action<Control, EventArgs> sOnLostFocus = NonVirtual<Action<Control, EventArgs>>("OnLostFocus", typeof(EventArgs));

        private static readonly Action<Control, bool> sSetVisibleCore = NonVirtual<Action<Control, bool>>("SetVisibleCore", typeof(bool));

        private static readonly WndProcCall sWndProc = NonVirtual<WndProcCall>("WndProc", typeof(Message).MakeByRefType());

        private delegate void WndProcCall(Control control, ref Message m);

        private object mOcx;

        private bool mSinkCreated;

        public AxGPSx()
            : base("00000000-0000-0000-0000-000000000000")
        {
        }

        /// <summary>
        /// The control's state as the designer stores it; kept, not applied.
        /// </summary>
        public new State OcxState { get; set; }

        /// <summary>
        /// The map control's object.
        /// </summary>
        public new object GetOcx()
        {
            if (this.mOcx == null && CreateMapObject != null)
            {
                this.mOcx = CreateMapObject();
            }
            return this.mOcx;
        }

        /// <summary>
        /// The end of the designer's initialization: as on Windows, the control object is made and the sinks
        /// are advised here.
        /// </summary>
        public new void EndInit()
        {
            this.Run();
        }

        protected override void CreateHandle()
        {
            sCreateHandle(this);
            this.Run();
        }

        private void Run()
        {
            if (!this.mSinkCreated && this.GetOcx() != null)
            {
                this.AttachInterfaces();
                this.CreateSink();
                this.mSinkCreated = true;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            sOnHandleCreated(this, e);
        }

        protected override void OnLostFocus(EventArgs e)
        {
            sOnLostFocus(this, e);
        }

        protected override void SetVisibleCore(bool value)
        {
            sSetVisibleCore(this, value);
        }

        /// <summary>
        /// Control's own message handling (AxHost's passes every message to the default procedure, so the handle
        /// would never report its creation).
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            sWndProc(this, ref m);
        }

        public override bool PreProcessMessage(ref Message msg)
        {
            return false;
        }

        protected override bool IsInputChar(char charCode)
        {
            return false;
        }

        protected override bool ProcessMnemonic(char charCode)
        {
            return false;
        }

        protected override void CreateSink()
        {
        }

        protected override void DetachSink()
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.mSinkCreated)
            {
                this.mSinkCreated = false;
                this.DetachSink();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A call of Control's own method (not AxHost's override) on the given control.
        /// </summary>
        private static T NonVirtual<T>(string name, params Type[] arguments) where T : class
        {
            MethodInfo method = typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, arguments, null);
            Type[] parameters = new Type[arguments.Length + 1];
            parameters[0] = typeof(Control);
            Array.Copy(arguments, 0, parameters, 1, arguments.Length);
            DynamicMethod call = new DynamicMethod(name, null, parameters, typeof(AxGPSx), true);
            ILGenerator il = call.GetILGenerator();
            for (int i = 0; i < parameters.Length; i++)
            {
                il.Emit(OpCodes.Ldarg, i);
            }
            il.Emit(OpCodes.Call, method);
            il.Emit(OpCodes.Ret);
            return call.CreateDelegate(typeof(T)) as T;
        }
    }
}
