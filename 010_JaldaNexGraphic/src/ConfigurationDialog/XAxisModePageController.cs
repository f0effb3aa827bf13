/*
 * Runs the configuration page that chooses the X-axis mode, exchanging its data with an
 * IXAxisModeDataHost. The page view is built on first request and filled from the host. When the
 * dialog closes with anything other than Cancel, the entries are checked and the mode is pushed to
 * the host. Choosing the XY display additionally regroups the signals so the selected X signal
 * gets its own group, sets full accuracy and hides the marker bar. SavePageData separately hands
 * the host the complete page data, with the signal index reset in XY mode.
 */
using System;
using System.Collections.Generic;
using Vector.Common.Forms;
using System.Windows.Forms;
using System.ComponentModel;

namespace JaldaNex.Graphic.ConfigurationDialog
{
  public class XAxisModePageController : IConfigurationPageController, IDisposable
  {
    #region IConfigurationPageController Members
    internal XAxisModePageController(IXAxisModeDataHost host)
    {
      mHost = host;
    }
    private XAxisModePage mView = null;
    private IXAxisModeDataHost mHost = null;

    #region IDisposable Members
    public void Dispose()
    {
      if (mView != null)
      {
        mView.Dispose();
        mView = null;
      }
    }
    #endregion

    public uint PageID
    {
      get { return 6; }
    }

    public uint HelpID
    {
      get { return 279; }
    }

    /// <summary>
    /// Sends the current page data to the host. In XY mode SignalIndex is set to 0 before the data
    /// is handed over. The method returns false whether or not a view exists.
    /// </summary>
    public bool SavePageData()
    {
      if (mView != null)
      {
        XAxisModeDataNet data = new XAxisModeDataNet();
        mView.GetData(ref data);
        if (data.XAxisMode == EnumXAxisMode.eXYDisplay)
        {
          data.SignalIndex = 0;
        }
        mHost.SetXAxisModeData(data);
      }

      return false;
    }

    public virtual void CancelPageData()
    {
    }

    public Control ConfigurationPageView
    {
      get
      {
        // The view is created once and filled from the host's current data. Later reads return the
        // same control with whatever the user has edited.
        if (mView == null)
        {
          XAxisModeDataNet data;
          mHost.GetXAxisModeData(out data);

          mView = new XAxisModePage(this);
          mView.SetData(data);
        }
        return mView;
      }
    }

    public void OnViewOpening()
    {
    }

    public void OnViewOpened()
    {
    }

    public void OnViewClosed()
    {
    }

    public bool OnViewClosing(DialogResult closingReason)
    {
      // When the entries are invalid and the user did not cancel, the dialog stays open: a message
      // is shown and false is returned. A Cancel always closes the page without applying anything.
      if (mView.HasErrors() && (closingReason != DialogResult.Cancel))
      {
        MessageBox.Show(StringResources.InvalidInput, StringResources.DialogTitle,
                                  MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return false;
      }

      else if (!mView.HasErrors() && (closingReason != DialogResult.Cancel))
      {
        XAxisModeDataNet data = new XAxisModeDataNet();
        mView.GetData(ref data);

        mHost.SetXAxisMode(data.XAxisMode);
        if (data.XAxisMode == EnumXAxisMode.eXYDisplay)
        {
          // AdjustGroups runs here, while data.SignalIndex still holds the index chosen in the
          // view.
          AdjustGroups(data);
          mHost.SetAccuracy(EnumAccuracy.eFull);
          mHost.SetShowMarkerBar(false);
        }
        return true;
      }
      return true;
    }
    #endregion

    /// <summary>
    /// Applies the selected mode and refreshes the caption at once, without waiting for the dialog
    /// to close. It does nothing before the view exists.
    /// </summary>
    public void ChangeMode()
    {
      if (mView != null)
      {
        XAxisModeDataNet data = new XAxisModeDataNet();
        mView.GetData(ref data);

        mHost.SetXAxisMode(data.XAxisMode);
        mHost.UpdateCaption();
      }
    }

    /// <summary>
    /// Example: with groups A{s1,s2} and B{s3}, choosing s2 as X gives the new groups {s2}, {s1}
    /// and {s3}. s2 is found by OriginalIndex and placed first, and it is removed from A. A, now
    /// holding one signal, is rebuilt from s1's own color, range and caption. Groups left with no
    /// signals are dropped.
    /// </summary>
    private void AdjustGroups(XAxisModeDataNet data)
    {
      if (data.XAxisMode == EnumXAxisMode.eXYDisplay)
      {
        SignalNet sig = data.Signals[data.SignalIndex];
        List<SignalsGroupNet> groups = mHost.GetGroups();
        List<SignalsGroupNet> newGroups = new List<SignalsGroupNet>();
        SignalNet ntos = null;
        SignalsGroupNet ntog;
        SignalsGroupNet ngom;
        foreach (SignalsGroupNet cg in groups)
        {
          foreach (SignalNet csn in cg.Signals)
          {
            if (csn.OriginalIndex == sig.OriginalIndex)
            {
              
              ntog = new SignalsGroupNet( true );
              ntog.Signals.Add(csn);
              ntog.Color = csn.Color;
              ntog.Min = csn.Min;
              ntog.Max = csn.Max;
              ntog.YAxisCaption = csn.YAxisCaption;
              newGroups.Add(ntog);
              ntos = csn;
              break;
            }
          }
          if (ntos != null)
          {
            // The removal changes the group objects returned by GetGroups. The second loop
            // therefore already sees the X signal's old group without it.
            cg.Signals.Remove(ntos);
            break;
          }
        }
        foreach (SignalsGroupNet csg in groups)
        {
          SignalsGroupNet ng;
          SignalNet csn;
          if (csg.Signals.Count == 1)
          {
            ng = new SignalsGroupNet( true );
            csn = csg.Signals[0];
            ng.Signals.Add(csn);
            ng.Color = csn.Color;
            ng.Min = csn.Min;
            ng.Max = csn.Max;
            ng.YAxisCaption = csn.YAxisCaption;
            newGroups.Add(ng);
          }
          else if (csg.Signals.Count > 1)
          {
            // Groups with more than one signal are copied into a new group that keeps the group's
            // own name, color, range and caption.
            ngom = new SignalsGroupNet(false);
            ngom.Color = csg.Color;
            ngom.Invalid = csg.Invalid;
            ngom.Max = csg.Max;
            ngom.Min = csg.Min;
            ngom.Name = csg.Name;
            ngom.YAxisCaption = csg.YAxisCaption;
            foreach (SignalNet s in csg.Signals)
            {
              ngom.Signals.Add(s);
            }
            newGroups.Add(ngom);
          }
        }
        mHost.SetGroups(newGroups);
      }
    }
  }
}
