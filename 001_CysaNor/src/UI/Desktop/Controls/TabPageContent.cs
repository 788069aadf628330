using System.Drawing;
using System.Windows.Forms;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Scrolling content area of one tab page built by ScaffoldGeneratorWin: it holds that tab's
    /// editor panel and shows scroll bars when the fields do not fit.
    /// </summary>
    public class TabPageContent : Panel
    {
        public TabPageContent()
        {
            AutoScroll = true;
            BackColor = Color.White;
            Name = "TabPageContent";
        }

        public void AddControlsIntoContent(Panel pPanel)
        {
            Controls.Add(pPanel);
        }
    }
}
