// Stand-in for the ExtendedWebBrowser control (a System.Windows.Forms.WebBrowser subclass that
// adds a StartNewWindow event for pop-up windows). This is a plain stand-in written from the
// project's caller (UI/Desktop/Forms/FrmBrivalorBrowser.cs); it holds only the members that caller
// uses, plus a protected method to raise StartNewWindow. The browser is a renderer and is not
// rebuilt: Mono's WebBrowser shows no page, so this control only keeps the address it was given
// (Url / Navigate) and loads nothing; StartNewWindow is raised only through OnStartNewWindow.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace ExtendedWebBrowser
{
    public class ExtendedWebBrowser : WebBrowser
    {
        private static readonly Uri Blank = new Uri("about:blank");
        private Uri address;

        /// <summary>Raised when the page asks to open a new window; set Cancel to stop it.</summary>
        public event EventHandler<BrowserExtendedNavigatingEventArgs> StartNewWindow;

        /// <summary>
        /// The address last given (null before any). Setting it is the same as Navigate(value);
        /// null means about:blank.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Uri Url
        {
            get { return address; }
            set { address = value ?? Blank; }
        }

        /// <summary>Keeps the address; null or empty means about:blank. Nothing is loaded.</summary>
        public new void Navigate(string urlString)
        {
            Url = string.IsNullOrEmpty(urlString) ? Blank : new Uri(urlString, UriKind.RelativeOrAbsolute);
        }

        /// <summary>Keeps the address; null means about:blank. Nothing is loaded.</summary>
        public new void Navigate(Uri url)
        {
            Url = url;
        }

        /// <summary>Raises StartNewWindow.</summary>
        protected virtual void OnStartNewWindow(BrowserExtendedNavigatingEventArgs e)
        {
            EventHandler<BrowserExtendedNavigatingEventArgs> lHandler = StartNewWindow;
            if (lHandler != null)
                lHandler(this, e);
        }
    }

    /// <summary>Data of StartNewWindow: the address the new window would open.</summary>
    public class BrowserExtendedNavigatingEventArgs : CancelEventArgs
    {
        private readonly Uri url;

        public BrowserExtendedNavigatingEventArgs(Uri url)
        {
            this.url = url;
        }

        public Uri Url
        {
            get { return url; }
        }
    }
}
