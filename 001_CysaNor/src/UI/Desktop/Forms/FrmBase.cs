using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Forms
{
    /// <summary>
    /// Base of the project's windows: they draw their own title bar, so the system frame is off,
    /// and the form sees its controls' keys first.
    /// </summary>
    public class FrmBase : Form
    {
        public FrmBase()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
        }
    }
}
