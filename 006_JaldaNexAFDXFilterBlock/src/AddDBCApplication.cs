/*
 * Lists every application in the current system that has at least one transmit or receive virtual
 * link, and returns the rows the user selects through the caller's own list. The constructor
 * builds the controls and then calls Init, which appends one binding per application to that list
 * and binds the grid to it. OK then overwrites the list with the selected rows, while Cancel
 * empties it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using AFDXDataModel.NET;
using JaldaNex;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace JaldaNex.AFDX.FilterBlock
{
    public partial class AddDBCApplication : Form
    {
        protected List<ApplicationBinding> mAppBinding;
        protected BindingSource mBindingSource = new BindingSource();
        private IApplication mApp;

        public AddDBCApplication(ref List<ApplicationBinding> appBinding, IApplication app)
        {
            InitializeComponent();
            // The caller's list is kept by reference, not copied, so the caller reads the result
            // after the dialog closes. Entries already in it are kept when Init appends.
            mAppBinding = appBinding;
            mApp = app;

            Init();
        }

        public void Init()
        {
            // get the data 
            AFDXDataModel.NET.ISystem system = AFDXDataModel.NET.CSystemFactory.Instance.ActualSystem;

            if (system != null && system.Equipments != null)
            {
                mGridControl.DataSource = null;
                mBindingSource.DataSource = null;

                //get all applications to fill column data
                foreach (IEquipment iter in system.Equipments.Values)
                {
                    foreach (AFDXDataModel.NET.IApplication iter2 in iter.Applications.Values)
                    {
                        if (IsAddAllowed(iter2))
                        {
                            ApplicationBinding appBinding = new ApplicationBinding();
                            // Concatenating with an empty string turns the address into text, and
                            // gives "" if it is null.
                            appBinding.SourceIP = string.Empty + iter2.SourceIPAddress;
                            appBinding.Tag = iter2;
                            appBinding.EsName = iter.Name;

                            mAppBinding.Add(appBinding);
                        }
                    }
                    mGridView.RefreshData();

                    mBindingSource.DataSource = mAppBinding;
                    mGridControl.DataSource = mBindingSource;
                }
            }
        }

        protected bool IsAddAllowed(AFDXDataModel.NET.IApplication app)
        {
            // An application with no virtual links in either direction is not offered.
            return app.TxVirtualLinks.Count > 0 || app.RxVirtualLinks.Count > 0;
        }

        private void ButtonOK_Click(object sender, EventArgs e)
        {
            int[] handels = mGridView.GetSelectedRows();

            // The selected rows are the list's own items, so they are copied out before the list
            // is cleared.
            List<ApplicationBinding> hlp = new List<ApplicationBinding>();
            for (int i = 0; i < handels.Length; ++i)
            {
                ApplicationBinding appbind = mGridView.GetRow(handels[i]) as ApplicationBinding;
                hlp.Add(appbind);
            }

            mAppBinding.Clear();
            mAppBinding.AddRange(hlp);
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            // An empty list tells the caller that nothing was chosen.
            mAppBinding.Clear();
        }

        private void OnShowHelp(object sender, HelpEventArgs hlpevent)
        {
            if (mApp != null)
            {
                mApp.ShowHelp(0x811B);
            }
        }
    }
}
