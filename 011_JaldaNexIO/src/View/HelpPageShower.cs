/*
 * Implements IHelpPageShower by passing each help-page request to the IIOService given at
 * construction; with a null service, requests are silently ignored.
 */
using System.Windows.Forms;
using JaldaNex.IO.Properties;
using JaldaNex.IO.View.IOCab;
using JaldaNex.IO.View.VN1630IO;

namespace JaldaNex.IO.View
{
    class HelpPageShower : IHelpPageShower
    {
        private readonly IIOService mIOService;

        public HelpPageShower(IIOService ioService)
        {
            mIOService = ioService;
        }

        public void ShowHelpPage(IOHelpPages helpPage)
        {
            if (mIOService != null)
            {
                mIOService.ShowHelpPage(helpPage);
            }
        }
    }
}
