using System.Windows.Forms;
using CysaNor.Model;
using CysaNor.UI;
using CysaNor.Entity.Core;
using CysaNor.UI.Desktop.Controls;
using TabControl = System.Windows.Forms.TabControl;
using System;

namespace CysaNor.Scaffold
{
    /// <summary>
    /// Builds a Windows Forms editor from bind definitions and places it into the container passed
    /// in.
    /// </summary>
    public class ScaffoldGeneratorWin : ScaffoldGeneratorBase
    {
        Control controlContainer;

        /// <summary>
        /// -1 stands for "no project" and is passed through to UIFactory.GetControl.
        /// </summary>
        public ScaffoldGeneratorWin(IModelProxy pModelProxy, BindList pBindList, object pContainer)
            : this(pModelProxy, pBindList, pContainer, -1) { }

        int idProject = -1;
        public ScaffoldGeneratorWin(IModelProxy pModelProxy, BindList pBindList, object pContainer,int pIdProject ) : base(pModelProxy, pBindList, pContainer)
        {
            idProject = pIdProject;

            // pContainer must be a Control; in this overload the editor panel is added straight
            // into it.
            controlContainer = (Control)pContainer;
            controlContainer.Controls.Add((Panel)GetEditor());            
        }

        public ScaffoldGeneratorWin(IModelProxy pModelProxy, BindContainerList pBindContainerList, object pContainer)
            : this(pModelProxy, pBindContainerList, pContainer, -1) { }

        /// <summary>
        /// Tabs are built only when ControlType is "TabControl"; with any other value this
        /// constructor adds no controls at all.
        /// </summary>
        public ScaffoldGeneratorWin(IModelProxy pModelProxy, BindContainerList pBindContainerList, object pContainer,int pIdProject)
            : base(pModelProxy, pBindContainerList, pContainer)
        {
            idProject = pIdProject;
            
            controlContainer = (Control)pContainer;
            bindContainerList = pBindContainerList;
            
            Control tabControl = null;
            // Tabs are added to the container itself, which must be an XtraTabControl or a
            // TabControl, otherwise GetNewTabControl throws.
            if (bindContainerList.ControlType == "TabControl")
            {
                tabControl = GetNewTabControl();
                Panel tabPage = null;
                foreach (BindContainer bindContainer in bindContainerList)
                {
                    tabPage = (Panel)GetNewTabPage(controlContainer);
                    tabPage.Width = bindContainer.ControlWidth;
                    tabPage.Height = bindContainer.ControlHeigth;
                    // A tab caption is required; semicolons inside it are shown as " - ".
                    CysaNor.Util.ExceptionUtil.ThrowExceptionIfNullOrEmpty(bindContainer.DeCaption, "bindContainer.DeCaption");
                    tabPage.Text = bindContainer.DeCaption.Replace(";", " - ");
                    tabPage.Name = bindContainer.NmControl;
                    // bindList is replaced for each tab before GetEditor runs, because GetEditor
                    // reads this field and so builds only the current tab's fields.
                    bindList = bindContainer.BindList;
                    AddControlsToTabPage(tabPage, (Panel)GetEditor());
                    AddTabToTabControl(tabControl, tabPage);
                }
            }
        }

        /// <summary>
        /// Each active bind becomes its own auto-sizing panel that holds its control; inactive
        /// binds are skipped.
        /// </summary>
        protected override object GetEditor(int pIdObject,int pIdUserLogged)
        {
            Panel pnlContainer = new Panel();
            pnlContainer.AutoSize = true;
            pnlContainer.Dock = DockStyle.Fill;

            Panel pnlContainerDetail = null;
            Control uc = null;

            foreach (Bind bind in bindList)
            {
                if (bind.IsActive)
                {
                    pnlContainerDetail = new Panel();
                    pnlContainerDetail.Size = new System.Drawing.Size(0, 0);
                    pnlContainerDetail.AutoSize = true;
                    pnlContainerDetail.AutoScroll = true;
                    uc = (Control)UIFactory.GetControl(viewType, bind, modelProxy, idProject, pIdObject, pIdUserLogged);
                    // An explicit position moves the wrapping panel and sets the control to 0,0
                    // inside it, so the offset is not applied twice.
                    if (bind.ControlLeft != 0 || bind.ControlTop != 0)
                    {
                        pnlContainerDetail.Top = bind.ControlTop;
                        pnlContainerDetail.Left = bind.ControlLeft;
                        uc.Top = 0;
                        uc.Left = 0;
                    }
                    else if (bindList.Count > 1)
                    {
                        pnlContainerDetail.Dock = DockStyle.Bottom;
                    }
                    pnlContainerDetail.Controls.Add(uc);
                    pnlContainer.Controls.Add(pnlContainerDetail);
                }
            }
            //@DES la fonction autoscroll sans le container pour assurer
            //@DES un dock fill avec top autorisé. la dernière ligne se confond avec
            //@DES le titre de tab.
            return new Panel() { AutoSize = true, Dock = DockStyle.Top, AutoScroll = true, Controls = { pnlContainer } };
        }

        protected override object GetEditor()
        {
            return GetEditor(-1,-1);
        }

        private Control GetNewTabControl()
        {
            if (controlContainer is DevExpress.XtraTab.XtraTabControl)
            {
                return (DevExpress.XtraTab.XtraTabControl)controlContainer;
            }
            else if (controlContainer is TabControl)
            {
                return (TabControl)controlContainer;
            }
            throw new Exception("Error at GetNewTabControl pControlContainer invalid: " + controlContainer.ToString());            
        }

        /// <summary>
        /// A DevExpress page is returned as-is, while a WinForms TabPage is given a filled
        /// TabPageContent that AddControlsToTabPage later expects at Controls[0].
        /// </summary>
        private Panel GetNewTabPage(object pControlContainer)
        {
            if (pControlContainer is DevExpress.XtraTab.XtraTabControl)
            {
                return new DevExpress.XtraTab.XtraTabPage();
            }
            else if (pControlContainer is TabControl)
            {
                TabPageContent tbPContent = new TabPageContent();
                tbPContent.Dock = DockStyle.Fill;
                return new TabPage() { Controls = { tbPContent } };
            }
            throw new Exception("Error at GetNewTabControl pControlContainer invalid: " + pControlContainer.ToString());
        }

        private void AddControlsToTabPage(Control pTabPage, Panel pPanel)
        {
            if (controlContainer is DevExpress.XtraTab.XtraTabControl)
            {
                pTabPage.Controls.Add(pPanel);
            }
            else if (controlContainer is TabControl)
            {
                ((TabPageContent)pTabPage.Controls[0]).AddControlsIntoContent(pPanel);
            }
        }

        private void AddTabToTabControl(Control pTabControl, Panel pTabPage)
        {
            if (controlContainer is DevExpress.XtraTab.XtraTabControl)
            {
                ((DevExpress.XtraTab.XtraTabControl)pTabControl).TabPages.Add((DevExpress.XtraTab.XtraTabPage)pTabPage);
            }
            else if (controlContainer is TabControl)
            {
                ((TabControl)pTabControl).TabPages.Add((TabPage)pTabPage);
            }
        }
    }
}
