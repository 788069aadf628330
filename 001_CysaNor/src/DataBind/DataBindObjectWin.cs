/*
 * Windows Forms binding object that finds each bind's control by name under a container control.
 * The constructors pass their arguments to DataBindObjectBase and keep the container cast to
 * Control; the BindList-only and parameterless forms leave it null, and GetCurrentControl then has
 * nothing to search.
 */
using System;
using System.Linq;
using CysaNor.Entity.Core;
using System.Windows.Forms;
using CysaNor.Model;
namespace CysaNor.DataBind
{
    public class DataBindObjectWin : DataBindObjectBase
    {
        Control controlContainer;

        public DataBindObjectWin()
        {
        }

        public DataBindObjectWin(IModelProxy pModelProxy, BindList pBindList, object pContainer) : base(pModelProxy, pBindList, pContainer)
        {
            controlContainer = (Control)pContainer;
        }

        public DataBindObjectWin(BindList pBindList, object pContainer)
            : base(pBindList, pContainer)
        {
            controlContainer = (Control)pContainer;
        }

        public DataBindObjectWin(BindList pBindList)
            : base(pBindList)
        {
        }

        public DataBindObjectWin(IModelProxy pModelProxy, object pContainer) : base(pModelProxy, pContainer)
        {
            controlContainer = (Control)pContainer;
        }

        /// <summary>
        /// Uses the base's parameterless constructor, so only this class's field receives the
        /// container.
        /// </summary>
        public DataBindObjectWin(object pContainer)
        {
            controlContainer = (Control)pContainer;
        }

        protected override object GetCurrentControl()
        {
            // Find with true searches all descendants, so a control name must be unique across
            // nested containers and not only among direct children.
            Control[] controlArrBase = controlContainer.Controls.Find(currentBind.NmControl, true);

            int qtElements = controlArrBase.Count();
            switch (qtElements)
            {
                case 0:
                    throw new Exception(string.Format(" GetCurrentControl: Controle não encontrado: {0}. Id Bind: {1}", currentBind.NmControl, currentBind.IdBind));
                case 1:
                    return controlArrBase[0];
                // With several matches, each one's text and two parent levels are shown in a
                // message box before the exception is thrown.
                default:
                    foreach (Control item in controlArrBase)
                    {
                        MessageBox.Show(item.Text + " - " + item.Parent + "  " + item.Parent.Parent);
                    }


                    throw new Exception(string.Format(" GetCurrentControl: Controle duplicados/repetidos encontrados (na mesma tela): {0}. Id Bind: {1}.", currentBind.NmControl, currentBind.IdBind));
            }
        }
    }
}
