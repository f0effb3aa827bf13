using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace JaldaNex.AFDX.FilterBlock
{
  /// <summary>
  /// Common frame of the add/edit dialogs of the filter views: labelled text fields with OK and
  /// Cancel (and Apply where the caller takes a filter before the dialog closes).
  /// </summary>
  public class FilterEditWindow : Form
  {
    #region Member Vars

    private readonly bool mIsHex;
    private int mNextTop = 12;
    private readonly ErrorProvider mErrorProvider = new ErrorProvider();

    #endregion

    #region Construction

    protected FilterEditWindow(string title, JaldaNex.IApplication application)
    {
      mIsHex = application != null && application.Options != null && application.Options.HexadecimalNumberDisplay;
      Text = title;
      FormBorderStyle = FormBorderStyle.FixedDialog;
      MaximizeBox = false;
      MinimizeBox = false;
      ShowInTaskbar = false;
      StartPosition = FormStartPosition.CenterParent;
    }

    #endregion

    #region Properties

    /// <summary>
    /// True when numbers are shown hexadecimal (the host's global option).
    /// </summary>
    protected bool IsHex
    {
      get { return mIsHex; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Adds a labelled field below the ones added before.
    /// </summary>
    protected T AddField<T>(string label, T field) where T : Control
    {
      Label caption = new Label();
      caption.Text = label;
      caption.AutoSize = true;
      caption.Location = new Point(12, mNextTop + 3);
      field.Name = label;
      field.Location = new Point(120, mNextTop);
      field.Width = 180;
      Controls.Add(caption);
      Controls.Add(field);
      mNextTop += 30;
      return field;
    }

    /// <summary>
    /// Adds OK, Cancel and, if wanted, Apply below the fields and sizes the dialog.
    /// </summary>
    protected void AddButtons(bool withApply)
    {
      Button ok = new Button();
      ok.Text = "OK";
      ok.Name = "OK";
      ok.Location = new Point(withApply ? 60 : 144, mNextTop + 8);
      ok.Click += delegate
      {
        if (Accept())
        {
          DialogResult = DialogResult.OK;
        }
      };
      Button cancel = new Button();
      cancel.Text = "Cancel";
      cancel.Name = "Cancel";
      cancel.DialogResult = DialogResult.Cancel;
      cancel.Location = new Point(ok.Right + 6, ok.Top);
      Controls.Add(ok);
      Controls.Add(cancel);
      if (withApply)
      {
        Button apply = new Button();
        apply.Text = "Apply";
        apply.Name = "Apply";
        apply.Location = new Point(cancel.Right + 6, ok.Top);
        apply.Click += delegate { Apply(); };
        Controls.Add(apply);
      }
      AcceptButton = ok;
      CancelButton = cancel;
      ClientSize = new Size(316, ok.Bottom + 12);
    }

    /// <summary>
    /// Checks the fields and writes them into the edited object; false keeps the dialog open.
    /// </summary>
    protected virtual bool Accept()
    {
      return true;
    }

    /// <summary>
    /// Hands the fields to the caller as a new filter without closing the dialog.
    /// </summary>
    protected virtual void Apply()
    {
    }

    /// <summary>
    /// Reads a number: "0x" marks hexadecimal; without it the host's number format applies.
    /// </summary>
    protected bool ParseNumber(Control field, ulong max, out ulong value)
    {
      string text = field.Text.Trim();
      bool hex = mIsHex;
      if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
      {
        text = text.Substring(2);
        hex = true;
      }
      bool ok = UInt64.TryParse(text, hex ? NumberStyles.HexNumber : NumberStyles.None, CultureInfo.InvariantCulture, out value) && value <= max;
      mErrorProvider.SetError(field, ok ? string.Empty : Properties.Resources.ErrorInvalidNumber);
      return ok;
    }

    /// <summary>
    /// A number in the host's number format.
    /// </summary>
    protected string FormatNumber(ulong value)
    {
      return mIsHex ? "0x" + value.ToString("X", CultureInfo.InvariantCulture) : value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Marks a field as wrong (or clears the mark with an empty text).
    /// </summary>
    protected void SetError(Control field, string text)
    {
      mErrorProvider.SetError(field, text);
    }

    #endregion
  }
}
