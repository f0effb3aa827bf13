/*
 * Shows a source's metadata in a tabbed control bound one way to an IOfflineSourceViewModel.
 * Setting DataContext clears the old bindings, subscriptions and child views, binds the Common
 * tab's text boxes and the tabs' visibility to the new view model, and fills the Configuration and
 * Miscellaneous tabs with one child view per collection item. A PropertyChanged handler rebuilds
 * those child views when either collection is replaced. The tab the user last selected is
 * remembered and selected again whenever a new data context arrives.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using JaldaNex.OfflineMode.GUI.Controls;
using JaldaNex.OfflineMode.GUI.ViewModels.Interfaces;
using JaldaNex.OfflineMode.GUI.Converters;
using Vector.WinFormsMvvm;

namespace JaldaNex.OfflineMode.GUI.Views
{
    public partial class ExtendedMetadataView : FlickerFreeUserControl
    {
        private IOfflineSourceViewModel mDataContext;
        /// <summary>
        /// True only while the DataContext setter rebuilds bindings, so tab index changes raised
        /// during that work are not recorded as the user's choice.
        /// </summary>
        private bool mSettingNewDataContext = false;
        /// <summary>
        /// -1 means the user has not picked a tab yet, and the setter then leaves the tab control's
        /// own selection alone.
        /// </summary>
        private int mCurrentPageIndex = -1;
        
        //////////////////////////////////////////////////////////////////////////
        public ExtendedMetadataView()
        {
            InitializeComponent();

            // DataContext is still null here, so this only empties the tab pages and resets the
            // text boxes to empty strings.
            ClearDataBindings();
            // The attachments row and the three optional tabs stay hidden until bindings from a
            // non-null DataContext make them visible.
            HideAdditionalMetadata();
        }

        //////////////////////////////////////////////////////////////////////////
        public IOfflineSourceViewModel DataContext 
        {
            get
            {
                return mDataContext;
            }
            set
            {
                // Assigning the same instance again returns early, so bindings and child views are
                // not rebuilt for nothing.
                if (mDataContext == value)
                    return;

                try
                {
                    // prevent this control from layouting when the DataContext is
                    // changed to avoid flickering
                    SuspendLayout();

                    // This must run before the field is replaced, because ClearDataBindings reads
                    // DataContext to unsubscribe from the old view model.
                    ClearDataBindings();

                    mDataContext = value;

                    if (value != null)
                    {
                        mSettingNewDataContext = true;

                        EstablishDataBindings();

                        // Reselects the remembered tab after the new bindings may have changed
                        // which pages are visible.
                        if ( mCurrentPageIndex >= 0)
                        {
                            mXtraTabControlExtendedMetadata.SelectedTabPageIndex = mCurrentPageIndex;
                        }
                    }
                }
                finally
                {
                    // The finally block resumes layout and resets the flag even if building
                    // bindings throws.
                    ResumeLayout();
                    mSettingNewDataContext = false;
                }

            }
        }

        //////////////////////////////////////////////////////////////////////////

        private void SetDefaultValues()
        {
            // Only text is reset; the visibility of the attachments row and tabs is left as it is.
            mTextBoxCommentValue.Text = string.Empty;

            mTextBoxCreatorApplicationValue.Text = string.Empty;

            mTextBoxCreatorValue.Text = string.Empty;

            mTextBoxFileNameValue.Text = string.Empty;

            mTextBoxGroupIdValue.Text = string.Empty;

            mTextBoxHasAttachementsValue.Text = string.Empty;

            mTextBoxIndexValue.Text = string.Empty;
        }

        //////////////////////////////////////////////////////////////////////////

        private void ClearDataBindings()
        {
            // Detaches from the current view model so a replaced view model no longer drives this
            // control.
            if (DataContext != null)
                DataContext.PropertyChanged -= DataContext_PropertyChanged;

            // Removes the child views created for the previous view model's channel infos and misc
            // data.
            mXtraTabPageConfiguration.Controls.Clear();
            mXtraTabPageMiscellaneous.Controls.Clear();
            SetDefaultValues();
        }

        //////////////////////////////////////////////////////////////////////////

        private void EstablishDataBindings()
        {
            // File title, creator, creator application, comment, group and index texts follow the
            // view-model properties in one direction.
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxFileNameValue.Text, () => DataContext.FileTitle);
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxCreatorValue.Text, () => DataContext.CreatorUserName);
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxCreatorApplicationValue.Text, () => DataContext.FileCreatorId);
            
            // Both the visibility and the text of the attachments row are derived from MiscData
            // through converters, not from a dedicated property.
            DataBinding.BindToPropertyPathOneWay(() => mLabelHasAttachements.Visible, () => DataContext.MiscData, 
                                                 new HasAttachementsConverter());
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxHasAttachementsValue.Visible, () => DataContext.MiscData,
                                                 new HasAttachementsConverter());
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxHasAttachementsValue.Text, () => DataContext.MiscData,
                                                 new HasAttachementsValueConverter());
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxCommentValue.Text, () => DataContext.Comment);
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxGroupIdValue.Text, () => DataContext.GroupName);
            DataBinding.BindToPropertyPathOneWay(() => mTextBoxIndexValue.Text, () => DataContext.IndexField);
            
            // The Configuration and Miscellaneous tabs get their visibility from the ChannelInfos
            // and MiscData collections through a converter.
            DataBinding.BindToPropertyPathOneWay(() => mXtraTabPageConfiguration.PageVisible, () => DataContext.ChannelInfos, 
                                                 new CollectionHasElementsConverter());
            DataBinding.BindToPropertyPathOneWay(() => mXtraTabPageMiscellaneous.PageVisible, () => DataContext.MiscData,
                                                 new CollectionHasElementsConverter());

            // Subscribing lets a later replacement of ChannelInfos or MiscData rebuild the child
            // views.
            DataContext.PropertyChanged += DataContext_PropertyChanged;

            // we need to attach the views using code, because the datatemplate
            // in xaml does not even get resolved to a control type!

            // channel info
            if (DataContext.ChannelInfos != null && DataContext.ChannelInfos.Any())
            {
                // The current collections are turned into views here, because the handler reacts
                // only to later changes.
                Control[] channelInfoViews = GetChannelInfoViews();

                mXtraTabPageConfiguration.Controls.AddRange(channelInfoViews);
            }

            // misc data (extended properties)
            if (DataContext.MiscData != null && DataContext.MiscData.Any())
            {
                Control[] extendedPropertiesViews = GetExtendedPropertiesViews();

                mXtraTabPageMiscellaneous.Controls.AddRange(extendedPropertiesViews);
            }
        }

        //////////////////////////////////////////////////////////////////////////

        private Control[] GetExtendedPropertiesViews()
        {
            // Each misc data entry becomes a KeyValueView docked to the top that grows and shrinks
            // with its content.
            return DataContext.MiscData.Select( (extendedProperty) =>
            {
                Control control = new KeyValueView
                {
                    DataContext = extendedProperty,
                    Dock = DockStyle.Top,
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink
                };

                return control;
            }).Cast<Control>().ToArray();
        }

        //////////////////////////////////////////////////////////////////////////

        private Control[] GetChannelInfoViews()
        {
            return DataContext.ChannelInfos.Select( (channelInfo) =>
            {
                // Each channel info becomes a ChannelInfoView docked to the top, with 3 pixels of
                // bottom padding between entries, that only grows.
                Control control = new ChannelInfoView
                {
                    DataContext = channelInfo,
                    Dock = DockStyle.Top,
                    Padding = new Padding(0, 0, 0, 3),
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowOnly
                };

                return control;
            }).Cast<Control>().ToArray();
        }

        //////////////////////////////////////////////////////////////////////////

        private void HideAdditionalMetadata()
        {
            mLabelHasAttachements.Visible = false;
            mTextBoxHasAttachementsValue.Visible = false;

            mXtraTabPageConfiguration.PageVisible = false;
            mXtraTabPageFormatSpecific.PageVisible = false;
            mXtraTabPageMiscellaneous.PageVisible = false;
        }

        ////////////////////////////////////////////////////////////////////////

        private void DataContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two collection properties are handled; any other property name does nothing
            // here.
            switch (e.PropertyName)
            {
                case "ChannelInfos":
                    {
                        // A null or empty new collection returns without touching the page, so the
                        // views already on it are kept.
                        if (DataContext.ChannelInfos == null ||
                            DataContext.ChannelInfos.Any() == false)
                            return;

                        // channel info
                        Control[] channelInfoViews = GetChannelInfoViews();
                        // The old views are cleared before the new ones are added so entries are
                        // not duplicated on the page.
                        mXtraTabPageConfiguration.Controls.Clear();
                        mXtraTabPageConfiguration.Controls.AddRange(channelInfoViews);
                    }
                    break;

                case "MiscData":
                    {
                        if (DataContext.MiscData == null ||
                            DataContext.MiscData.Any() == false)
                            return;

                        // misc data (extended properties)
                        Control[] miscDataViews = GetExtendedPropertiesViews();
                        mXtraTabPageMiscellaneous.Controls.Clear();
                        mXtraTabPageMiscellaneous.Controls.AddRange(miscDataViews);
                    }
                    break;

            }
        }


        ////////////////////////////////////////////////////////////////////////

        private void mXtraTabControlExtendedMetadata_SelectedTabPageIndexChanged(object sender, EventArgs e)
        {
            // Records the tab the user chose, but ignores changes caused while a new data context
            // is being applied.
            if (mSettingNewDataContext == false)
                mCurrentPageIndex = mXtraTabControlExtendedMetadata.SelectedTabPageIndex;
        }

        private void mXtraTabControlExtendedMetadata_SelectedPageChanging(object sender, DevExpress.XtraTab.TabPageChangingEventArgs e)
        {
            // Layout of the page being switched to is suspended here and resumed in
            // SelectedPageChanged, so it is laid out once after the switch.
            if (e.Page != null)
                e.Page.SuspendLayout();
        }

        private void mXtraTabControlExtendedMetadata_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page != null)
                e.Page.ResumeLayout();
        }
    }
}
