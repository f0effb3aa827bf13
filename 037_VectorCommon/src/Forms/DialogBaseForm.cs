using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using Vector.ImageRenderer;

namespace Vector.Common.Forms
{
  /// <summary>
  /// Base dialog whose title-bar right-click shows mCaptionMenuStrip in place of the system menu.
  /// Its one item adds this dialog to the favourites.
  /// </summary>
  public partial class DialogBaseForm : Form
  {
    #region Constructor
    public DialogBaseForm()
    {
      // Subclasses set this to the name passed to AddDialogToFavorites. It starts as an empty
      // string, so it is never null.
      DialogCommandName = string.Empty;
      InitializeComponent();
      // Must follow InitializeComponent, which creates the menu item that receives the image.
      AssignImages();
    }
    #endregion

    #region Protected Properties
    protected string DialogCommandName { get; set; }
    #endregion

    #region Private Properties
    /// <summary>
    /// Looked up again on every read. The result is null when no IFavoritesManager service is
    /// registered.
    /// </summary>
    private static IFavoritesManager FavoritesManagerService
    {
      get
      {
        return ApplicationSeed.ApplicationAccess.GetService(typeof(IFavoritesManager)) as IFavoritesManager;
      }
    }
    #endregion

    #region Protected Methods
    protected virtual void OnAddDialogToFavorites()
    {
      // With no favourites service, clicking the menu item does nothing.
      if (FavoritesManagerService != null)
        FavoritesManagerService.AddDialogToFavorites(DialogCommandName);
    }
    #endregion

    #region Private Methods
    private void AssignImages()
    {
      RendererHelper.PrepareEnvironment();
      IWinFormsRenderer renderer = RendererHelper.PrepareWinFormsRenderer();
      mAddDialogToFavoritesToolStripMenuItem.Image = renderer.RenderAsImage("Favorite_Icon16");
    }
    #endregion

    #region Private Windows Messages
    private const int HTCAPTION = 0x2;
    private const int WM_NCRBUTTONDOWN = 0xA4;
    private const int WM_NCRBUTTONUP = 0xA5;

    protected override void WndProc(ref Message m)
    {
      // ************************************************************
      // Ignore the non-client WM_RBUTTONDOWN to prevent the system 
      // menu from appearing.
      // ************************************************************
      switch (m.Msg)
      {
        case WM_NCRBUTTONDOWN:
          if (m.WParam.ToInt32() == HTCAPTION)
          {
            // Eat this message
            m.Result = new System.IntPtr(0);
            return;
          }
          // Right-clicks on other non-client areas fall through to the default handling.
          break;
        // ************************************************************
        // Now display our context menu strip when WM_NCRBUTTONUP fires.
        // by calling the form ShowCaptionMenuStrip method
        // ************************************************************
        case WM_NCRBUTTONUP:
          if (m.WParam.ToInt32() == HTCAPTION)
          {
            ShowCaptionMenuStrip();
            // Eat this message
            m.Result = new IntPtr(0);
            return;
          }
          break;
        default:
          break;
      }
      // Pass all other messages back to the base WndProc.
      base.WndProc(ref m);
    }
    // 
    // This method displays the captionmenustrip when the
    // forms override of the WndProc receives a WM_NCRBUTTONUP
    // message.
    //
    protected virtual void ShowCaptionMenuStrip()
    {
      // Show the popup menu at the current 
      // mouse location. 
      mCaptionMenuStrip.Show(Control.MousePosition);
    }
    #endregion

    #region Form Private Events
    private void mCaptionMenuStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
    {
      // Only the favourites item is handled here. Items added by subclasses need their own
      // handling.
      if (e.ClickedItem == mAddDialogToFavoritesToolStripMenuItem)
        OnAddDialogToFavorites();
    }
    #endregion
  }
}
