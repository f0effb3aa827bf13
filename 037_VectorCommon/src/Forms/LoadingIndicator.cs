/*
 * Pairs a text label with an animated indicator docked beside it, and keeps their docking
 * consistent as the indicator starts or stops, the label is shown or hidden, or the side changes.
 * The IsActive, ShowText and Alignment setters share mShowText and mAlignment to choose between
 * docking the indicator left, docking it right, or letting it fill the control.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Timers;

using Vector.Common.DevExpress;

namespace Vector.Common.Forms
{
  public partial class LoadingIndicator : UserControl
  {
    bool mIsActive;
    bool mShowText = true;

    Alignment mAlignment;
    /// <summary>
    /// When true, stopping the indicator removes it so the label takes all the space.
    /// </summary>
    bool mFillWhenInactive = true;

    public LoadingIndicator()
    {
      InitializeComponent();

      mLoadingIndicator.Properties.BorderStyle = global::DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

      // Makes the indicator square, e.g. 30 x 30 at the designer height of 30.
      mLoadingIndicator.Width = Height;
      mLoadingIndicator.Properties.SegmentSize = SegmentSize.Medium;
    }

    [Browsable( true ), Category( "Label" )]
    public override string Text
    {
      get
      {
        return mLabel.Text;
      }
      set
      {
        mLabel.Text = value;
        Refresh();
      }
    }

    [DefaultValue( SegmentSize.Medium ), Category( "Indicator" )]
    public Vector.Common.DevExpress.SegmentSize SegmentSize
    {
      get
      {
        return mLoadingIndicator.Properties.SegmentSize;
      }
      set
      {
        mLoadingIndicator.Properties.SegmentSize = value;
      }
    }

    public int Angle
    {
      get
      {
        return mLoadingIndicator.Properties.Angle;
      }
    }

    public bool IsActive
    {
      get
      {
        return mIsActive;
      }
      set
      {
        mIsActive = value;
        // The indicator is removed only when FillWhenInactive is set; otherwise it stays docked
        // but inactive.
        if ( !value )
        {
          if ( mFillWhenInactive )
          {
            mLoadingIndicator.Visible = false;
            Controls.Remove( mLoadingIndicator );
          }
        }
        else if ( !Controls.Contains( mLoadingIndicator ) )
        {
          // The indicator is re-added only if an earlier stop removed it. It is docked beside the
          // label, or fills the control when text is hidden.
          Controls.Add( mLoadingIndicator );
          mLoadingIndicator.Visible = true;
          if ( mShowText )
          {
            mLoadingIndicator.Dock = ( mAlignment == Alignment.Left ? DockStyle.Left : DockStyle.Right );
          }
          else
          {
            mLoadingIndicator.Dock = DockStyle.Fill;
          }
        }
        // Reset on every change so the indicator stays square.
        mLoadingIndicator.Width = Height;
        mLabel.Dock = DockStyle.Fill;
        mLoadingIndicator.Properties.IsActive = value;

        Refresh();
      }
    }

    public bool ShowText
    {
      get
      {
        return mShowText;
      }
      set
      {
        mShowText = value;
        SetText( mShowText );
      }
    }

    void SetText( bool value )
    {
      if ( !value )
      {
        Controls.Remove( mLabel );
        mLoadingIndicator.Dock = DockStyle.Fill;
      }
      else
      {
        Controls.Add( mLabel );
        mLabel.Dock = DockStyle.Fill;
        mLoadingIndicator.Dock = ( mAlignment == Alignment.Left ? DockStyle.Left : DockStyle.Right );
        // Docking runs in reverse z-order, so the indicator is sent back to dock first and the
        // fill-docked label takes the remaining space.
        mLoadingIndicator.SendToBack();
        mLabel.BringToFront();
      }
      Refresh();
    }

    [DefaultValue( Alignment.Left ), Category( "Label" )]
    public Alignment Alignment
    {
      get
      {
        return mAlignment;
      }
      set
      {
        mAlignment = value;
        // Right alignment makes the label RightToLeft, mirroring its MiddleLeft text toward the
        // indicator's side.
        mLabel.RightToLeft = mAlignment == Alignment.Left ? RightToLeft.No : RightToLeft.Yes;

        if ( mShowText )
        {
          mLoadingIndicator.Dock = ( mAlignment == Alignment.Left ? DockStyle.Left : DockStyle.Right );
        }
        else
        {
          mLoadingIndicator.Dock = DockStyle.Fill;
        }
        Refresh();
      }
    }

    [DefaultValue( true ), Category( "Label" )]
    public bool FillWhenInactive
    {
      get
      {
        return mFillWhenInactive;
      }
      set
      {
        // Takes effect only at the next IsActive change; it does not add or remove the indicator
        // now.
        mFillWhenInactive = value;
        Refresh();
      }
    }

    [Category( "Indicator" )]
    public Vector.Common.DevExpress.IndicatorColors ColorMode
    {
      get
      {
        return mLoadingIndicator.Properties.ColorMode;
      }
      set
      {
        mLoadingIndicator.Properties.ColorMode = value;
      }
    }

    void LoadingIndicator_Resize( object sender, EventArgs e )
    {
      // Keeps the indicator square as the control's height changes.
      mLoadingIndicator.Width = mLoadingIndicator.Height;
    }
  }
}
