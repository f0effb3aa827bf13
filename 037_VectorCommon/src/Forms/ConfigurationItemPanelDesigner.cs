/*
 * Design-time support for the button panels: choosing the Add Button verb adds a new ButtonItem to
 * the panel's base item container inside one designer transaction. Initialize makes either the
 * inner button group (for a NavigationGroup) or the panel itself designable. Verbs lazily builds a
 * one-entry verb list wired to AddButton. AddButton picks the target ItemPanel and hands it to
 * CreateButton, and in the NavigationGroup case it also resizes the group afterwards.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DevComponents.DotNetBar;

namespace Vector.Common.Forms
{
	/// <summary>
	/// Using this designer demands full trust of every caller up the stack.
	/// </summary>
	[PermissionSetAttribute(SecurityAction.Demand,Name="FullTrust")]
    internal class ConfigurationItemPanelDesigner : ParentControlDesigner
    {
        /// <summary>
        /// Built on the first read of Verbs and reused afterwards, so the same verb object is
        /// offered each time.
        /// </summary>
        private System.ComponentModel.Design.DesignerVerbCollection dvc;
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            // NavigationGroup is tested before ConfigurationItemPanel, so a control matching both
            // is handled only by the first branch.
            if (Control is NavigationGroup)
            {
                EnableDesignMode(((NavigationGroup)Control).ButtonGroup, "ButtonGroup");
            }
            else if (Control is ConfigurationItemPanel)
            {
                EnableDesignMode(Control, "ConfigurationItemPanel");
            }
        }
        public override DesignerVerbCollection Verbs
        {
            get
            {
                if (dvc == null)
                {
                    dvc = new DesignerVerbCollection();
                    dvc.Add(new DesignerVerb("Add Button", new EventHandler(AddButton)));
                }

                return dvc;
            }
        }
        public void AddButton(object sender, EventArgs e)
        {
            if (Control is NavigationGroup)
            {

                NavigationGroup group = Control as NavigationGroup;
                ItemPanel iGroup = group.ButtonGroup;
                CreateButton(iGroup);
                group.ResetSize();
            }
            else if (Control is ConfigurationItemPanel)
            {
                CreateButton(Control as ItemPanel);
            }
        }
        protected void CreateButton(ItemPanel itemsGroup)
        {
            if (itemsGroup != null)
            {
                BaseItem container = itemsGroup.GetBaseItemContainer();
                if (container == null)
                {
                    return;
                }
                IDesignerHost host = (IDesignerHost)this.GetService(typeof(IDesignerHost));
                if (host != null)
                {
                    // The creation, the property sets and the SubItems change sit in one
                    // transaction, so the designer treats them as a single undo step.
                    DesignerTransaction transaction = host.CreateTransaction("Adding new item");

                    try
                    {
                        //Create the new component and set its properties
                        ButtonItem itemButton = host.CreateComponent(typeof(DevComponents.DotNetBar.ButtonItem)) as ButtonItem;
                        // Returning here still runs the finally block, which commits the
                        // still-empty transaction.
                        if (itemButton == null)
                        {
                            return;
                        }

                        // Setting properties through TypeDescriptor lets the designer record them,
                        // and the new button shows its generated component name as its caption.
                        TypeDescriptor.GetProperties(itemButton)["Text"].SetValue(itemButton, itemButton.Name);
                        TypeDescriptor.GetProperties(itemButton)["ColorTable"].SetValue(itemButton, eButtonColor.Flat);
                        TypeDescriptor.GetProperties(itemButton)["ForeColor"].SetValue(itemButton, SystemColors.ControlText);
                        TypeDescriptor.GetProperties(itemButton)["ImagePaddingVertical"].SetValue(itemButton, 5);
                        // The changing and changed notifications bracket the SubItems edit so the
                        // designer can serialize and undo it; both are skipped when the service is
                        // absent.
                        IComponentChangeService cs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
                        if (cs != null)
                            cs.OnComponentChanging(container, TypeDescriptor.GetProperties(typeof(BaseItem))["SubItems"]);
                        container.SubItems.Add(itemButton);
                        //Call RecalCLayout
                        itemsGroup.AutoSize = true;
                        itemsGroup.RecalcLayout();
                        if (cs != null)
                            cs.OnComponentChanged(container, TypeDescriptor.GetProperties(typeof(BaseItem))["SubItems"], null, null);
                    }
                    catch
                    {
                        // Any exception cancels the transaction, and the finally block then skips
                        // the commit.
                        transaction.Cancel();
                    }
                    finally
                    {
                        if (!transaction.Canceled)
                        {
                            transaction.Commit();
                        }
                    }
                }
            }
        }
    }
}
