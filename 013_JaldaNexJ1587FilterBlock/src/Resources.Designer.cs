namespace JaldaNex.J1587.FilterBlock
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute(), global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var temp = new global::System.Resources.ResourceManager("JaldaNex.J1587.FilterBlock.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap BlockFilterJ1708
        {
            get
            {
                object obj = ResourceManager.GetObject("BlockFilterJ1708", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }

        internal static global::System.Drawing.Bitmap ECUJ1708
        {
            get
            {
                object obj = ResourceManager.GetObject("ECUJ1708", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }

        internal static global::System.Drawing.Bitmap FilterActivatedJ1708
        {
            get
            {
                object obj = ResourceManager.GetObject("FilterActivatedJ1708", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }

        internal static global::System.Drawing.Bitmap FilterDeActivatedJ1708
        {
            get
            {
                object obj = ResourceManager.GetObject("FilterDeActivatedJ1708", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }

        internal static global::System.Drawing.Bitmap messageJ1708
        {
            get
            {
                object obj = ResourceManager.GetObject("messageJ1708", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }

        internal static global::System.Drawing.Bitmap node_inactive_NoDatabase
        {
            get
            {
                object obj = ResourceManager.GetObject("node_inactive_NoDatabase", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }

        internal static global::System.Drawing.Bitmap nodeJ1708
        {
            get
            {
                object obj = ResourceManager.GetObject("nodeJ1708", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }

        internal static global::System.Drawing.Bitmap PassFilterJ1708
        {
            get
            {
                object obj = ResourceManager.GetObject("PassFilterJ1708", resourceCulture);
                return (global::System.Drawing.Bitmap)(obj);
            }
        }
    }
}
