// Stand-in for DevExpress.XtraVerticalGrid.PropertyGridControl (third-party DevExpress): a vertical grid over the
// properties of SelectedObject (one record). Rows the caller adds name the properties; without such rows the grid makes
// one row per browsable property, under a category row per category.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid.Rows;

namespace DevExpress.XtraVerticalGrid
{
    public class PropertyGridControl : VGridControlBase, ITypeDescriptorContext
    {
        private object mSelectedObject;
        private bool mAutoRows;

        public object SelectedObject
        {
            get { return mSelectedObject; }
            set
            {
                mSelectedObject = value;
                if (Rows.Count == 0 || mAutoRows)
                {
                    RetrieveFields();
                }
                RefreshGrid();
            }
        }

        public PGridDefaultEditors DefaultEditors { get; } = new PGridDefaultEditors();
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public TreeButtonStyle TreeButtonStyle { get; set; }
        public new BorderStyles BorderStyle { get; set; }

        public override int RecordCount => mSelectedObject != null ? 1 : 0;

        public override object GetRecordObject(int recordIndex)
        {
            return recordIndex == 0 ? mSelectedObject : null;
        }

        /// <summary>Makes the rows of the selected object's browsable properties, grouped by category.</summary>
        public void RetrieveFields()
        {
            Rows.Clear();
            mAutoRows = true;
            if (mSelectedObject == null)
            {
                return;
            }
            var categories = new Dictionary<string, CategoryRow>();
            foreach (PropertyDescriptor property in GetRecordProperties(mSelectedObject).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable))
            {
                string category = property.Category ?? "";
                CategoryRow categoryRow;
                if (!categories.TryGetValue(category, out categoryRow))
                {
                    categoryRow = new CategoryRow(category);
                    categories.Add(category, categoryRow);
                }
                var row = new PGridEditorRow(property.Name);
                row.Properties.Caption = property.DisplayName;
                row.Properties.RowEdit = DefaultEditors[property.PropertyType];
                row.Properties.ReadOnly = property.IsReadOnly && row.Properties.RowEdit == null;
                categoryRow.ChildRows.Add(row);
            }
            foreach (KeyValuePair<string, CategoryRow> category in categories.OrderBy(c => c.Key))
            {
                Rows.Add(category.Value);
            }
        }

        /// <summary>The descriptor of the property a row shows ("A.B" for a nested property).</summary>
        public PropertyDescriptor GetPropertyDescriptor(BaseRow row)
        {
            if (row == null || mSelectedObject == null || string.IsNullOrEmpty(row.Properties.FieldName))
            {
                return null;
            }
            object owner = mSelectedObject;
            PropertyDescriptor descriptor = null;
            foreach (string name in row.Properties.FieldName.Split('.'))
            {
                if (owner == null)
                {
                    return null;
                }
                descriptor = GetRecordProperties(owner)[name];
                if (descriptor == null)
                {
                    return null;
                }
                owner = descriptor.GetValue(owner);
            }
            return descriptor;
        }

        /// <summary>A value is modified where its property would be serialized (ShouldSerialize..., or a value other than its DefaultValue).</summary>
        protected override bool IsModifiedValue(BaseRow row, int recordIndex)
        {
            object owner;
            PropertyDescriptor property = GetPropertyDescriptor(row, out owner);
            return property != null && owner != null && property.ShouldSerializeValue(owner);
        }

        /// <summary>
        /// Neither ValidatingEditor nor CustomDrawRowHeaderCell is ever raised in this stub, unlike
        /// DevExpress, which raises them while validating an edited value and while painting a row
        /// header.
        /// </summary>
        public event DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;

        /// <summary>
        /// BeginDataUpdate and EndDataUpdate do nothing in this stub, unlike DevExpress, which
        /// holds back updates between the two calls and reloads the grid at the end; here each
        /// change refreshes the grid at once.
        /// </summary>
        public void BeginDataUpdate()
        {
        }

        public void EndDataUpdate()
        {
        }

        public event DevExpress.XtraVerticalGrid.Events.CustomDrawRowHeaderCellEventHandler CustomDrawRowHeaderCell;

        private readonly Dictionary<RowProperties, string> mRowErrors = new Dictionary<RowProperties, string>();

        /// <summary>Marks a row with an error text (shown on its value cell); an empty text clears it.</summary>
        public void SetRowError(RowProperties properties, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
        {
            // The error type is ignored in this stub, while DevExpress uses it to pick the icon
            // shown with the error text.
            if (string.IsNullOrEmpty(errorText))
            {
                mRowErrors.Remove(properties);
            }
            else
            {
                mRowErrors[properties] = errorText;
            }
            RefreshGrid();
        }

        protected override string GetRowErrorText(RowProperties properties)
        {
            string errorText;
            return mRowErrors.TryGetValue(properties, out errorText) ? errorText : null;
        }

        public bool HasRowErrors
        {
            get { return mRowErrors.Count > 0; }
        }

        public int RowHeaderWidth { get; set; } = 150;

        /// <summary>The descriptor of the property a row shows and the object that owns it.</summary>
        public PropertyDescriptor GetPropertyDescriptor(BaseRow row, out object owner)
        {
            owner = null;
            if (row == null || mSelectedObject == null || string.IsNullOrEmpty(row.Properties.FieldName))
            {
                return null;
            }
            object current = mSelectedObject;
            PropertyDescriptor descriptor = null;
            foreach (string name in row.Properties.FieldName.Split('.'))
            {
                if (current == null)
                {
                    return null;
                }
                owner = current;
                descriptor = GetRecordProperties(current)[name];
                if (descriptor == null)
                {
                    return null;
                }
                current = descriptor.GetValue(current);
            }
            return descriptor;
        }

        // The grid is the type-descriptor context of the converters that give its properties.
        IContainer ITypeDescriptorContext.Container => Container;

        object ITypeDescriptorContext.Instance => mSelectedObject;

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor => null;

        void ITypeDescriptorContext.OnComponentChanged()
        {
        }

        bool ITypeDescriptorContext.OnComponentChanging()
        {
            return true;
        }

        object IServiceProvider.GetService(Type serviceType)
        {
            return GetService(serviceType);
        }
    }
}
