// Stand-in for the DevExpress library (DevExpress.XtraTab), written from the project's callers;
// it keeps only the members they call. Not DevExpress code. The tab control is a Windows Forms
// TabControl and the pages are TabPages (Panels).
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraTab
{
    /// <summary>Appearances of the parts of a tab page.</summary>
    public class PageAppearance
    {
        private readonly AppearanceObject header = new AppearanceObject();
        private readonly AppearanceObject headerActive = new AppearanceObject();
        private readonly AppearanceObject headerDisabled = new AppearanceObject();
        private readonly AppearanceObject headerHotTracked = new AppearanceObject();
        private readonly AppearanceObject pageClient = new AppearanceObject();

        public AppearanceObject Header { get { return header; } }
        public AppearanceObject HeaderActive { get { return headerActive; } }
        public AppearanceObject HeaderDisabled { get { return headerDisabled; } }
        public AppearanceObject HeaderHotTracked { get { return headerHotTracked; } }
        /// <summary>Page body; its Font, BackColor and ForeColor are applied to the page.</summary>
        public AppearanceObject PageClient { get { return pageClient; } }
    }

    /// <summary>A tab page.</summary>
    public class XtraTabPage : TabPage
    {
        private readonly PageAppearance appearance = new PageAppearance();

        public XtraTabPage()
        {
            appearance.PageClient.Changed += PageClientChanged;
        }

        public PageAppearance Appearance
        {
            get { return appearance; }
        }

        private void PageClientChanged(object sender, EventArgs e)
        {
            AppearanceObject client = appearance.PageClient;
            if (client.Font != null) Font = client.Font;
            if (!client.BackColor.IsEmpty)
            {
                UseVisualStyleBackColor = false;
                BackColor = client.BackColor;
            }
            if (!client.ForeColor.IsEmpty) ForeColor = client.ForeColor;
        }
    }

    /// <summary>The pages of an XtraTabControl.</summary>
    public class XtraTabPageCollection
    {
        private readonly XtraTabControl owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            this.owner = owner;
        }

        public void Add(XtraTabPage page)
        {
            owner.AddPage(page);
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                owner.AddPage(page);
            }
        }
    }

    /// <summary>
    /// A tab control. SelectedTabPage may be set before the page is added (as designer code does);
    /// the page is selected once it is in the control.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly PageAppearance appearancePage = new PageAppearance();
        private readonly UserLookAndFeel lookAndFeel = new UserLookAndFeel();
        private readonly XtraTabPageCollection tabPages;
        private XtraTabPage pendingSelection;
        private bool initializing;

        public XtraTabControl()
        {
            tabPages = new XtraTabPageCollection(this);
            appearance.Changed += AppearanceChanged;
        }

        /// <summary>Appearance of the control; its Font is applied to the control.</summary>
        public new AppearanceObject Appearance
        {
            get { return appearance; }
        }

        /// <summary>Default appearances of the pages; held only.</summary>
        public PageAppearance AppearancePage
        {
            get { return appearancePage; }
        }

        public UserLookAndFeel LookAndFeel
        {
            get { return lookAndFeel; }
        }

        public new XtraTabPageCollection TabPages
        {
            get { return tabPages; }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return pendingSelection ?? SelectedTab as XtraTabPage; }
            set
            {
                pendingSelection = value;
                ApplyPendingSelection();
            }
        }

        /// <summary>Held only.</summary>
        public BorderStyles BorderStyle { get; set; }

        /// <summary>Held only.</summary>
        public string PaintStyleName { get; set; }

        /// <summary>Held only (tab headers are always shown).</summary>
        public DefaultBoolean ShowTabHeader { get; set; }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            ApplyPendingSelection();
        }

        internal void AddPage(XtraTabPage page)
        {
            base.TabPages.Add(page);
            ApplyPendingSelection();
        }

        private void ApplyPendingSelection()
        {
            if (initializing || pendingSelection == null || !base.TabPages.Contains(pendingSelection))
            {
                return;
            }
            SelectedTab = pendingSelection;
            pendingSelection = null;
        }

        private void AppearanceChanged(object sender, EventArgs e)
        {
            if (appearance.Font != null) Font = appearance.Font;
        }
    }
}
