// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItem (third-party DevExpress): the settings and events of an
// editor, shared by a standalone editor and by grid cells.
using System;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;

        public virtual string EditorTypeName => "";

        public string Name { get; set; } = "";
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public BorderStyles BorderStyle { get; set; }
        public bool ReadOnly { get; set; }
        public bool AutoHeight { get; set; } = true;
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public object Tag { get; set; }

        [Browsable(false)]
        public BaseEdit OwnerEdit { get; internal set; }

        /// <summary>Creates the control registered under EditorTypeName, using this item's settings.</summary>
        public virtual BaseEdit CreateEditor()
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            var editor = (BaseEdit)Activator.CreateInstance(info?.EditorType ?? typeof(TextEdit));
            editor.UseProperties(this);
            return editor;
        }

        public virtual void BeginInit()
        {
        }

        public virtual void EndInit()
        {
        }

        public virtual string GetDisplayText(object editValue)
        {
            return GetDisplayText(DisplayFormat, editValue);
        }

        public virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            var e = new ConvertEditValueEventArgs(editValue);
            FormatEditValue?.Invoke(this, e);
            if (e.Value is IFormattable formattable && !string.IsNullOrEmpty(DisplayFormat.FormatString))
            {
                return formattable.ToString(DisplayFormat.FormatString, DisplayFormat.Format);
            }
            return e.Value is IFormattable plain ? plain.ToString(null, DisplayFormat.Format) : e.Value?.ToString() ?? "";
        }

        /// <summary>Raises ParseEditValue; returns the converted value, or the input when no handler converted it.</summary>
        public virtual object RaiseParseEditValue(object value)
        {
            var e = new ConvertEditValueEventArgs(value);
            RaiseParseEditValue(e);
            return e.Value;
        }

        /// <summary>Raises EditValueChanging with the given sender (the editor); true when a handler cancelled it.</summary>
        public virtual bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        {
            var e = new ChangingEventArgs(oldValue, newValue);
            EditValueChanging?.Invoke(sender, e);
            return e.Cancel;
        }

        public virtual void RaiseEditValueChanged(object sender)
        {
            mEditValueChangedSender = sender;
            RaiseEditValueChanged(EventArgs.Empty);
        }
    
        /// <summary>Text shown for an empty value.</summary>
        public string NullText { get; set; } = "";

        protected virtual bool ActivationKeysContains(System.Windows.Forms.Keys key)
        {
            return false;
        }

        private object mEditValueChangedSender;

        protected virtual void RaiseParseEditValue(ConvertEditValueEventArgs e)
        {
            ParseEditValue?.Invoke(this, e);
        }

        protected virtual void RaiseEditValueChanged(EventArgs e)
        {
            EditValueChanged?.Invoke(mEditValueChangedSender ?? this, e);
        }

        /// <summary>Takes over the settings of another item.</summary>
        public virtual void Assign(RepositoryItem item)
        {
            if (item == null)
            {
                return;
            }
            Name = item.Name;
            ReadOnly = item.ReadOnly;
            AutoHeight = item.AutoHeight;
            BorderStyle = item.BorderStyle;
            NullText = item.NullText;
            Tag = item.Tag;
        }

        private int mUpdateCount;

        public virtual void BeginUpdate()
        {
            mUpdateCount++;
        }

        public virtual void EndUpdate()
        {
            mUpdateCount = Math.Max(0, mUpdateCount - 1);
        }

        /// <summary>True between BeginUpdate and EndUpdate.</summary>
        public bool IsLockUpdate => mUpdateCount > 0;

        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();

        /// <summary>Whether the editor may take the focus (kept).</summary>
        public bool AllowFocused { get; set; } = true;

        public bool Enabled { get; set; } = true;
    }
}
