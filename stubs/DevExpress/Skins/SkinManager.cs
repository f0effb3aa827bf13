// Stand-in for DevExpress.Skins.SkinManager (third-party DevExpress): the registry of skin assemblies (kept, not
// applied; the stand-in draws in the Windows look).
using System.Collections.Generic;
using System.Reflection;

namespace DevExpress.Skins
{
    public class SkinManager
    {
        private static readonly SkinManager mDefault = new SkinManager();
        private readonly List<Assembly> mAssemblies = new List<Assembly>();

        public static SkinManager Default
        {
            get { return mDefault; }
        }

        public static bool AllowFormSkins { get; private set; }

        public static void EnableFormSkins()
        {
            AllowFormSkins = true;
        }

        public void RegisterAssembly(Assembly assembly)
        {
            if (!mAssemblies.Contains(assembly))
            {
                mAssemblies.Add(assembly);
            }
        }
    }
}
