// Host stand-in program: `HostStart.exe` lists the parts it can open, `HostStart.exe NNN [args]` opens one.
using System;
using System.Linq;
using System.Windows.Forms;

namespace HostStart
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            var parts = typeof(Program).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(HostPart)) && !t.IsAbstract)
                .Select(t => (HostPart)Activator.CreateInstance(t))
                .OrderBy(p => p.Number)
                .ToList();
            if (args.Length == 0)
            {
                Console.WriteLine("Parts the host can open (HostStart.exe NNN [arguments]):");
                foreach (var p in parts)
                {
                    Console.WriteLine("  {0}  {1}", p.Number, p.Title);
                }
                return 0;
            }
            var part = parts.FirstOrDefault(p => p.Number == args[0]);
            if (part == null)
            {
                Console.Error.WriteLine("No part {0}; run without arguments for the list.", args[0]);
                return 2;
            }
            Application.EnableVisualStyles();
            HostServices.Register();
            return part.Start(args.Skip(1).ToArray());
        }
    }
}
