/*
 * Windows Forms tab control that, outside the designer, answers TCM_ADJUSRECT with result 1
 * instead of passing it to the base window procedure.
 */
using System;
using DevExpress.XtraTab;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    public class TabControl : System.Windows.Forms.TabControl
    {
        private const int TCM_ADJUSRECT = 0x1328;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == TCM_ADJUSRECT && !DesignMode)
            {
                m.Result = (IntPtr)1;
                return;
            }
            base.WndProc(ref m);
        }
    }
}
