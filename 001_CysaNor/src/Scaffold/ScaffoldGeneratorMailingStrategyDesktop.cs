/*
 * Builds a desktop editor of mailing-strategy list views from bind metadata. When the container
 * list's type is "TabControl", the constructor makes one tab page per bind container, points the
 * inherited bindList at that container's binds and then calls GetEditor. GetEditor wraps one
 * ListViewMailingStrategy per bind in docked panels. Because GetEditor reads the shared bindList
 * field rather than a parameter, bindList must be set before each call, or a page would get the
 * previous container's controls.
 */
using System;
using System.Windows.Forms;
using CysaNor.Entity.Core;
using CysaNor.Model;
using CysaNor.UI.Desktop.Controls;
using CysaNor.Util;
using DevExpress.XtraTab;
using NHibernate;
using NHibernate.Criterion;

namespace CysaNor.Scaffold
{
    public class ScaffoldGeneratorMailingStrategyDesktop : ScaffoldGeneratorBase
    {
        private Control controlContainer;

        private ISessionFactory sessionFactory;
        private int idProject = -1;

        public ScaffoldGeneratorMailingStrategyDesktop(BindContainerList pBindContainerList, object pContainer)
            : base(null, pBindContainerList, pContainer)
        {
            controlContainer = (Control)pContainer;
            bindContainerList = pBindContainerList;
            XtraTabControl xtraTabControl = null;

            if (bindContainerList.ControlType == "TabControl")
            {
                // An XtraTabControl container receives the pages directly. Any other container
                // gets a new tab control, which is added to it after all pages are built.
                if (controlContainer is XtraTabControl)
                {
                    xtraTabControl = (XtraTabControl)controlContainer;
                }
                else
                {
                    xtraTabControl = new XtraTabControl();
                }

                XtraTabPage xtraTabPage = null;

                foreach (BindContainer bindContainer in bindContainerList)
                {
                    xtraTabPage = new XtraTabPage();
                    xtraTabPage.Width = bindContainer.ControlWidth;
                    xtraTabPage.Height = bindContainer.ControlHeigth;
                    // Semicolons in the caption become " - ", so "Sales;Open" shows as "Sales -
                    // Open".
                    xtraTabPage.Text = bindContainer.DeCaption.Replace(";", " - ");
                    xtraTabPage.Name = bindContainer.NmControl;
                    bindList = bindContainer.BindList;

                    xtraTabPage.Controls.Add((Panel)GetEditor());

                    xtraTabControl.TabPages.Add(xtraTabPage);
                }
            }

            if (!(controlContainer is XtraTabControl))
            {
                controlContainer.Controls.Add(xtraTabControl);
            }
        }

        protected override object GetEditor()
        {
            Panel panelMaster = new Panel();
            panelMaster.AutoSize = true;
            panelMaster.Dock = DockStyle.Fill;

            Panel panelAux = null;
            object control = null;

            // Each bind gets its own fill-docked panel holding one control, and all of these
            // panels go into panelMaster.
            foreach (Bind bind in bindList)
            {
                panelAux = new Panel();
                control = GetControl(bind, modelProxy, idProject);
                panelAux.Dock = DockStyle.Fill;
                panelAux.Controls.Add((Control)control);
                panelMaster.Controls.Add(panelAux);
            }

            // panelMaster is wrapped in one more fill-docked panel, the one the constructor casts
            // to Panel and adds to the tab page.
            return new Panel()
            {
                Dock = DockStyle.Fill,
                 Controls = 
                 {
                     panelMaster
                 }
            };
        }

        private object GetControl(Bind pBind, IModelProxy pModelProxy, int pIdProject)
        {
            object result = null;
            // The control is always a ListViewMailingStrategy, whatever DeControlType says. The
            // bind's caption serves as both its Caption and its Tag.
            result = new ListViewMailingStrategy()
            {
                Dock = DockStyle.Fill,
                ChangeColorOnFocus = false,
                Caption = pBind.DeCaption,
                Tag = pBind.DeCaption
                
            };

            ExceptionUtil.ThrowExceptionIfNull(result," control type not found " +  pBind.DeControlType + " Id bind: " + pBind.IdBind);
            ((Control)result).Name = pBind.NmControl;

            return result;
        }
    }
}
