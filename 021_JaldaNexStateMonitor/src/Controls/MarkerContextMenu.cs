using System.Windows.Forms;


using JaldaNex.GlobalMarkers;
using JaldaNex.GlobalMarkers.Dialogs;
using JaldaNex.StateMonitor.Resources;
using JaldaNex.StateMonitor.Interfaces;

namespace JaldaNex.StateMonitor.Controls
{
}
