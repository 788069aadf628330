// Stand-in for SHDocVw.InternetExplorer (the Internet Explorer automation object from the
// SHDocVw COM type library). This is a plain stand-in written from the project's caller
// (003_SelneFen/src/Presenter/DeployPresenter.cs); it holds only the members that caller uses,
// plus LocationURL to read back the address. Internet Explorer is a renderer and is not rebuilt:
// no window is shown and nothing is loaded; the bar flags, visibility and the address given to
// Navigate are only kept.
namespace SHDocVw
{
    public class InternetExplorer
    {
        private string locationUrl = string.Empty;

        public InternetExplorer()
        {
        }

        public bool AddressBar { get; set; }

        public bool MenuBar { get; set; }

        public bool StatusBar { get; set; }

        /// <summary>0 hides the toolbar; other values show it.</summary>
        public int ToolBar { get; set; }

        public bool Visible { get; set; }

        /// <summary>The address last given to Navigate (empty before any navigation).</summary>
        public string LocationURL
        {
            get { return locationUrl; }
        }

        /// <summary>
        /// Keeps URL as the current address. Flags, TargetFrameName, PostData and Headers are
        /// accepted and left unchanged.
        /// </summary>
        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            locationUrl = URL ?? string.Empty;
        }
    }
}
