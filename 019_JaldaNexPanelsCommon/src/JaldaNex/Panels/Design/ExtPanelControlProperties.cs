/*
 * Exposes a changeable list of named items to designers and property grids through
 * ICustomTypeDescriptor. ExtPanelControlProperties keeps ExtPanelControlProperty items in the
 * CollectionBase list. When asked for properties with an attribute argument, it builds one
 * ExtPropertyDescriptor per item, in list order. Its other descriptor members fall back to
 * TypeDescriptor's default reflection of the collection class itself. Each item keeps its own
 * value and metadata, and writing an item's Value also copies it, by reflection, onto the
 * same-named property of the plugin control the item was created with.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Reflection;

namespace JaldaNex.Panels.Design
{
        /// <summary>
        /// Items keep insertion order, and an item's index in the list is the index of its
        /// descriptor in GetProperties(Attribute[]).
        /// </summary>
        public class ExtPanelControlProperties : CollectionBase, ICustomTypeDescriptor
        {
            #region Method

            /// <summary>
            /// There is no duplicate check: two items with the same Name can both be added, and
            /// Remove then deletes only the first of them.
            /// </summary>
            public void Add(ExtPanelControlProperty Value)
            {
                this.List.Add(Value);
            }

            public void Remove(string Name)
            {
                // Returning right after the removal leaves the loop before the enumerator sees the
                // modified list. Names are compared case-sensitively, and an unknown name is
                // ignored.
                foreach (ExtPanelControlProperty prop in this.List)
                {
                    if (prop.Name == Name)
                    {
                        this.List.Remove(prop);
                        return;
                    }
                }
            }

            #endregion

            #region Indexer

            //  Find ExtPanelControlProperty by index
            public ExtPanelControlProperty this[int index]
            {
                get { return (ExtPanelControlProperty)this.List[index]; }
                set { this.List[index] = value; }
            }

            #endregion

            #region ICustomTypeDescriptor

            /// <summary>
            /// Passing true for noCustomTypeDesc makes TypeDescriptor use plain reflection on this
            /// class. Without it, TypeDescriptor would call back into this descriptor and recurse.
            /// </summary>
            public String GetClassName()
            {
                return TypeDescriptor.GetClassName(this, true);
            }

            public AttributeCollection GetAttributes()
            {
                return TypeDescriptor.GetAttributes(this, true);
            }

            public String GetComponentName()
            {
                return TypeDescriptor.GetComponentName(this, true);
            }

            public TypeConverter GetConverter()
            {
                return TypeDescriptor.GetConverter(this, true);
            }

            public EventDescriptor GetDefaultEvent()
            {
                return TypeDescriptor.GetDefaultEvent(this, true);
            }

            public PropertyDescriptor GetDefaultProperty()
            {
                return TypeDescriptor.GetDefaultProperty(this, true);
            }

            public object GetEditor(Type editorBaseType)
            {
                return TypeDescriptor.GetEditor(this, editorBaseType, true);
            }

            public EventDescriptorCollection GetEvents(Attribute[] attributes)
            {
                return TypeDescriptor.GetEvents(this, attributes, true);
            }

            public EventDescriptorCollection GetEvents()
            {
                return TypeDescriptor.GetEvents(this, true);
            }


            /// <summary>
            /// The attributes argument is handed to every descriptor instead of filtering the list,
            /// so the result always has exactly Count entries. For example, three items give three
            /// descriptors whatever the filter.
            /// </summary>
            public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
            {
                // Create a collection object to hold property descriptors
                PropertyDescriptor[] pds = new PropertyDescriptor[this.Count];

                // Iterate the list of ExtPanelControlProperty objects
                for (int i = 0; i < this.Count; i++)
                {
                    ExtPanelControlProperty prop = this[i];

                    // Create a new property descriptor for the property item, and add
                    // it to the collection.
                    pds[i] = new ExtPropertyDescriptor(ref prop, attributes);
                }
                return (new PropertyDescriptorCollection(pds));
            }

            /// <summary>
            /// Unlike the overload above, this returns the collection class's own reflected
            /// properties, such as Count, not the item descriptors.
            /// </summary>
            public PropertyDescriptorCollection GetProperties()
            {
                return TypeDescriptor.GetProperties(this, true);
            }

            /// <summary>
            /// Every descriptor is given the collection itself as the object that owns its value.
            /// </summary>
            public object GetPropertyOwner(PropertyDescriptor pd)
            {
                return this;
            }
            #endregion
        }
        /// <summary>
        /// Carries the name, label, category, visibility, read-only flag and value of one item;
        /// only Value can change after construction.
        /// </summary>
        public class ExtPanelControlProperty
        {
            #region Data

            private bool bReadOnly;
            private string sName = string.Empty;
            private Object objValue;
            private bool bVisible = true;
            private Vector.PanelControlPlugin.IPluginPanelControl mCustomerControl = null;
            private string mDisplayName;
            private string mCategoryName;
            #endregion

            #region Constructor

            public ExtPanelControlProperty(Vector.PanelControlPlugin.IPluginPanelControl customerControl, string sName, object value, bool bReadOnly, bool bVisible, string displayName,string categoryName)
            {
                this.mCustomerControl = customerControl;
                this.sName = sName;
                this.objValue = value;
                this.bReadOnly = bReadOnly;
                this.bVisible = bVisible;
                // Example: sName "Speed" with displayName "" gives DisplayName "Speed". A null
                // displayName is not equal to "" and is stored as null.
                if (displayName != "")
                {
                    this.mDisplayName = displayName;
                }
                else
                {
                    this.mDisplayName = sName;
                }
                this.mCategoryName = categoryName;
            }

            #endregion

            #region Method

            public bool ReadOnly
            {
                get { return this.bReadOnly; }
            }

            public string Name
            {
                get { return this.sName; }
            }

            public string Category
            {
                get
                {
                    return this.mCategoryName;
                }
            }

            public string DisplayName
            {
                get
                {
                    return this.mDisplayName;
                }
            }

            public bool Visible
            {
                get { return this.bVisible; }
            }

            public Object Value
            {
                get { return this.objValue; }
                set
                {
                    // The local value is updated first, so Value reads back the new object even
                    // when the control has no matching property.
                    this.objValue = value;
                    if (this.mCustomerControl != null)
                    {
                        // Looks up a public property whose name matches Name exactly on the
                        // control's runtime type. If there is none, the value stays only in this
                        // item. If the value's type does not fit the property, SetValue throws,
                        // after objValue has already changed.
                        Type t = this.mCustomerControl.GetType();
                        PropertyInfo prop = t.GetProperty(this.Name);
                        if (prop != null)
                        {
                            prop.SetValue(this.mCustomerControl, value, null);
                        }
                    }
                }
            }
            #endregion
        }
}
