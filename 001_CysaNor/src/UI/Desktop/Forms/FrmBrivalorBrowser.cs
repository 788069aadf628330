/*
 * Shows the web page named by a BrowserDTO in a window with an embedded browser above an OK
 * button. StartForm is the entry point: it builds the browser only for a non-empty URL, sizes it,
 * and shows the window modally or modelessly depending on CanAlternateWindows. btnOK_Click reads
 * the same flag to choose between hiding and closing the window. Requests to open new windows are
 * cancelled and, when popups are allowed, reopened in a fresh instance of this form through the
 * same StartForm path.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CysaNor.DTO;
using ExtendedWebBrowser;
using System.Drawing;

namespace CysaNor.UI.Desktop.Forms
{
    public class FrmBrivalorBrowser : Form
    {
        private ExtendedWebBrowser.ExtendedWebBrowser browser;
        private BrowserDTO browserDTO;
        /// <summary>
        /// Set after the first Navigated event has forced a full refresh, so that refresh happens
        /// only once per browser.
        /// </summary>
        private bool refreshed;
        private IContainer components;
        private Panel pnlBrowser;
        private Button btnOK;

        public FrmBrivalorBrowser()
        {
            InitializeComponent();
        }

        private void InitializeBrowser()
        {
            browser = new ExtendedWebBrowser.ExtendedWebBrowser();
            browser.Dock = DockStyle.Fill;
            browser.Navigated += new WebBrowserNavigatedEventHandler(browser_Navigated);
            browser.StartNewWindow += new EventHandler<BrowserExtendedNavigatingEventArgs>(browser_StartNewWindow);
            browser.WebBrowserShortcutsEnabled = false;
            browser.IsWebBrowserContextMenuEnabled = false;
            refreshed = false;
            pnlBrowser.Controls.Add(browser);
        }

        private void browser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            if (!refreshed)
            {
                browser.Refresh(WebBrowserRefreshOption.Completely);
                refreshed = true;
            }
        }

        /// <summary>
        /// An empty URL returns false without building or showing anything. When
        /// CanAlternateWindows is false, ShowDialog blocks until the window closes, so true is
        /// returned only afterwards; otherwise Show returns at once.
        /// </summary>
        public bool StartForm(BrowserDTO pBrowserDTO)
        {
            browserDTO = pBrowserDTO;
            if (browserDTO.Url != string.Empty)
            {
                InitializeBrowser();
                browser.Url = new Uri(browserDTO.Url, UriKind.Absolute);
                this.Text = "BRIVALOR Browser - " + browserDTO.Url + "  " + browserDTO.Title;
                SetWbBrowserSize(pBrowserDTO);
                browser.ResumeLayout(false);
                if (!pBrowserDTO.CanAlternateWindows)
                    this.ShowDialog();
                else
                    this.Show();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Every new-window request is cancelled; when AllowPopups is set, its target URL is opened
        /// in a new FrmBrivalorBrowser that carries this form's other DTO settings.
        /// </summary>
        private void browser_StartNewWindow(object sender, BrowserExtendedNavigatingEventArgs e)
        {
            e.Cancel = true;
            if (browserDTO.AllowPopups)
            {
                BrowserDTO popupBrowserDTO = this.browserDTO;
                popupBrowserDTO.Url = e.Url.AbsoluteUri;
                FrmBrivalorBrowser frmBrivalorBrowser = new FrmBrivalorBrowser();
                frmBrivalorBrowser.StartForm(popupBrowserDTO);
            }
        }

        /// <summary>
        /// Size is read as "width;height", so "800;600" gives both the panel and the browser
        /// 800x600. Any other number of parts keeps the designer size, and non-numeric parts make
        /// Convert.ToInt32 throw.
        /// </summary>
        private void SetWbBrowserSize(BrowserDTO pBrowserDTO)
        {
            if (pBrowserDTO.Size != null && pBrowserDTO.Size.Trim() != string.Empty)
            {
                string[] sizes = pBrowserDTO.Size.Split(';');
                if (sizes.Length == 2)
                {
                    pnlBrowser.Size = new Size(Convert.ToInt32(sizes[0]), Convert.ToInt32(sizes[1]));
                    this.browser.Size = new Size(Convert.ToInt32(sizes[0]), Convert.ToInt32(sizes[1]));
                }
            }
        }

        private void FrmBrivalorBrowser_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Dispose();
            GC.Collect();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Hide leaves this instance alive and does not raise FormClosing, whereas Close does.
            if (browserDTO.CanAlternateWindows)
                this.Hide();
            else
                this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlBrowser = new Panel();
            this.btnOK = new Button();
            this.SuspendLayout();
            // 
            // pnlBrowser
            // 
            this.pnlBrowser.AutoSize = true;
            this.pnlBrowser.Dock = DockStyle.Fill;
            this.pnlBrowser.Location = new Point(0, 0);
            this.pnlBrowser.MaximumSize = new Size(2000, 2000);
            this.pnlBrowser.Name = "pnlBrowser";
            this.pnlBrowser.Size = new Size(784, 562);
            this.pnlBrowser.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.BackgroundImage = CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.BackgroundImageLayout = ImageLayout.Center;
            this.btnOK.Cursor = Cursors.Hand;
            this.btnOK.Dock = DockStyle.Bottom;
            this.btnOK.FlatStyle = FlatStyle.Flat;
            this.btnOK.Location = new Point(0, 515);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(784, 47);
            this.btnOK.TabIndex = 1;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // FrmBrivalorBrowser
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new Size(784, 562);
            this.ControlBox = false;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.pnlBrowser);
            this.ForeColor = Color.Black;
            this.MaximumSize = new Size(2000, 2000);
            this.Name = "FrmBrivalorBrowser";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "BRIVALOR Browser";
            this.FormClosing += new FormClosingEventHandler(this.FrmBrivalorBrowser_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
