using System.Collections.Generic;

namespace ZenraRo.VTSystem.ManualGUI.Sources.CodeGen
{
  /// <summary>
  /// Code generator transforming recorded commands into source code
  /// </summary>
  public interface ICodeGen
  {
    /// <summary>
    /// Name of the generator
    /// </summary>
    string Name { get; }

    /// <summary>
    /// Transforms the given commands into code.
    /// </summary>
    string Transform(Stack<MGUICommand> commands);
  }
}
