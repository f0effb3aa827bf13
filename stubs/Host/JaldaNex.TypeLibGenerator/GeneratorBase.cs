// Stand-in for the host's type-library build framework (JaldaNex.TypeLibGenerator): the base of the
// host's type-library generators. It compiles the generated C# sources into the library assembly
// (CodeDom's C# compiler) and keeps the generation ID beside it in FILE.genid.
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Text;
using Microsoft.CSharp;

namespace JaldaNex.TypeLibGenerator
{
    /// <summary>
    /// Base of a type-library generator.
    /// </summary>
    public abstract class GeneratorBase
    {
        private readonly IMessageHandler mMessageHandler;

        protected GeneratorBase(IMessageHandler messageHandler)
        {
            mMessageHandler = messageHandler;
            DotNetVersion = DotNetVersionType.dnvDefault;
        }

        /// <summary>
        /// The .NET setting of the configuration.
        /// </summary>
        public DotNetVersionType DotNetVersion { get; set; }

        /// <summary>
        /// Builds the library whatever its state.
        /// </summary>
        public bool ForceGeneration { get; set; }

        /// <summary>
        /// Raised at each progress step.
        /// </summary>
        public event EventHandler<ProgressEventArgs> ProgressChanged;

        protected void FireProgressChanged(object sender, ProgressEventArgs args)
        {
            EventHandler<ProgressEventArgs> handler = ProgressChanged;
            if (handler != null)
            {
                handler(sender, args);
            }
        }

        /// <summary>
        /// Compiles the source files into the library assembly; compiler errors throw.
        /// </summary>
        protected void CompileAssembly(string assemblyFileName, string[] sourceFiles)
        {
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerParameters parameters = new CompilerParameters(new string[] { "System.dll", "System.Core.dll" }, assemblyFileName);
                parameters.GenerateInMemory = false;
                parameters.TreatWarningsAsErrors = false;
                CompilerResults results = provider.CompileAssemblyFromFile(parameters, sourceFiles);
                StringBuilder errors = new StringBuilder();
                foreach (CompilerError error in results.Errors)
                {
                    if (error.IsWarning)
                    {
                        if (mMessageHandler != null)
                        {
                            mMessageHandler.HandleMessage(error.ToString());
                        }
                    }
                    else
                    {
                        errors.AppendLine(error.ToString());
                    }
                }
                if (errors.Length > 0)
                {
                    throw new GeneratorException("Compiling " + Path.GetFileName(assemblyFileName) + " failed:" + Environment.NewLine + errors);
                }
            }
        }

        /// <summary>
        /// The generation ID stored with the assembly, or null.
        /// </summary>
        protected string ReadGenerationID(string assemblyFileName)
        {
            string file = assemblyFileName + ".genid";
            return File.Exists(file) ? File.ReadAllText(file, Encoding.UTF8) : null;
        }

        protected void WriteGenerationID(string assemblyFileName, string generationID)
        {
            File.WriteAllText(assemblyFileName + ".genid", generationID, Encoding.UTF8);
        }
    }
}
