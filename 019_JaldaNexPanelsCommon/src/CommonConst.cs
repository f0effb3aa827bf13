/*
 * Shared constants: a minimum panel size and display strings naming the kinds of items a panel
 * element can refer to, such as signals, variables, messages and nodes.
 */
using System;
using System.Drawing;

namespace JaldaNex.Panels.Common
{
   public class CommonConst
   {
      /// <summary>
      /// Width 144, height 9; static readonly because a Size struct cannot be declared const.
      /// </summary>
      public static readonly System.Drawing.Size cPanelMinimumSize = new System.Drawing.Size(144, 9);
      public const string cSymbol = "Symbol";
      public const string cSignal = "Signal";
      public const string cVariable = "Variable";
      public const string cEnvVar = "Environment Variable";
      public const string cSysVar = "System Variable";
      public const string cDiagPara = "Diagnostic Parameter";
      public const string cServiceSignal = "Service Signal";
      public const string cFBValue = "Communication Object Value";
      public const string cFBMethod = "Communication Object Method";
      public const string cLabel = "Label";
      public const string cMessage = "Message";
      public const string cNode = "Node";
   }
}
