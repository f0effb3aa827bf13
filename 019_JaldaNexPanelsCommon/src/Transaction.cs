/*
 * Wraps designer undo transactions around changes to one control or a list of controls. A start
 * method opens a DesignerTransaction and announces OnComponentChanging; the matching commit
 * announces OnComponentChanged and then commits, and cancel rolls back. Outside design mode, or
 * without a provider, start returns null and commit and cancel do nothing, so the same calling
 * code works at runtime and at design time.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;

namespace JaldaNex.Panels.Common
{
    public class Transaction
    {
        public static DesignerTransaction StartTransaction(object ctrl, IServiceProvider provider, bool isDesignMode, string transactionName)
        {
            DesignerTransaction dt = null;
            
            if (isDesignMode && provider != null)
            {
                IDesignerHost dh = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;

                if (dh != null)
                {
                    IComponentChangeService changeService = dh.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

                    if (changeService != null)
                    {
                        // The transaction is created before OnComponentChanging so the
                        // notification falls inside it; without a change service no transaction is
                        // opened and null is returned.
                        dt = dh.CreateTransaction(transactionName);
                        changeService.OnComponentChanging(ctrl, null);
                    }
                }
            }

            return dt;
        }

        public static void CommitTransaction(object ctrl, IServiceProvider provider, bool isDesignMode, DesignerTransaction dt)
        {
            if (isDesignMode && provider != null)
            {
                // Here the change service comes straight from the provider, while the start
                // methods fetch it through the designer host.
                IComponentChangeService changeService = provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

                if (dt != null && changeService != null)
                {
                    // Reports the change before committing, mirroring the start order.
                    changeService.OnComponentChanged(ctrl, null, null, null);
                    dt.Commit();
                }
            }
        }
        public static void CancelTransaction(bool isDesignMode, DesignerTransaction dt)
        {
            if (isDesignMode && dt != null)
            {
                dt.Cancel();
            }
        }

        public static DesignerTransaction StartTransactionList(ICollection ctrlList, IServiceProvider provider, bool isDesignMode, string transactionName)
        {
            if (!isDesignMode || provider == null)
                return null;

            DesignerTransaction dt = null;

            IDesignerHost dh = provider.GetService(typeof(IDesignerHost)) as IDesignerHost;

            if (dh != null)
            {
                IComponentChangeService changeService = dh.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

                if (changeService != null)
                {
                    dt = dh.CreateTransaction(transactionName);

                    // Every item in the list is announced under the single transaction, so one
                    // undo step covers the whole group.
                    foreach (object ctrl in ctrlList)
                    {
                        changeService.OnComponentChanging(ctrl, null);
                    }
                }
            }

            return dt;
        }

        public static void CommitTransactionList(ICollection ctrlList, IServiceProvider provider, bool isDesignMode, DesignerTransaction dt)
        {
            if (!isDesignMode || dt == null)
                return;

            IComponentChangeService changeService = provider.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

            if (changeService != null)
            {
                // ctrlList should hold the same items passed to StartTransactionList so each
                // Changing notification gets a matching Changed.
                foreach (object ctrl in ctrlList)
                {
                    changeService.OnComponentChanged(ctrl, null, null, null);
                }

                dt.Commit();
            }
        }
    }
}
