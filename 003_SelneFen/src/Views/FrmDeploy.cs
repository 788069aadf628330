/*
 * A window implementing IDeployView that runs a deploy through DeployPresenter and lists each
 * file's progress. The full constructor creates the presenter and runs DeployApplication before
 * returning, so copying and launching happen during construction. The plugin constructor waits for
 * DeployApplicationPlugin instead. The presenter drives the form through the interface: it shows
 * or hides the form, inserts and replaces file rows, toggles buttons, and enables a one-second
 * timer whose first tick closes the form.
 */
using CysaNor.Deployer;
using CysaNor.Entity.Core;
using CysaNor.UI.Desktop;
using CysaNor.UI.Desktop.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CysaNor.IView;
using CysaNor.DTO;
using CysaNor.Util;
using System.Reflection;
using SelneFen.Presenter;
namespace SelneFen.Views
{
    public class FrmDeploy : FrmModalBase, IDeployView
    {
        #region Atributos
        private DeployPresenter deployPresenter;
        #endregion

        #region Construtores
        /// <summary>
        /// Passes an empty string for the app config rewrite; the presenter treats that the same as
        /// "||", so no rewrite happens.
        /// </summary>
        public FrmDeploy(CysaNor.Entity.Core.Application pApplication, int pIdUser, string pCodeUser, int pIdProject, int pIdMenu, bool pMustBlockOpenSameProcess)
            : this(pApplication, pIdUser, pCodeUser, pIdProject, pIdMenu, pMustBlockOpenSameProcess, string.Empty, string.Empty, string.Empty, false)
        {
        }

        public FrmDeploy(CysaNor.Entity.Core.Application pApplication, 
                         int pIdUser, 
                         string pCodeUser, 
                         int pIdProject, 
                         int pIdMenu, 
                         bool pMustBlockOpenSameProcess, 
                         string pPathToReplaceAppConfig, 
                         string pPathToCopyWebConfigLocalhost,
                         string pPathToCopyWebConfigServer,
                         bool pMustCopyWebConfig)
        {
            // Requis pour la prise en charge du Concepteur Windows Form
            InitializeComponent();
            lblVersion.Text = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); 
            deployPresenter = new DeployPresenter(this, pApplication, pIdUser, pCodeUser, pIdProject, pIdMenu, pMustBlockOpenSameProcess, pPathToReplaceAppConfig, pPathToCopyWebConfigLocalhost, pPathToCopyWebConfigServer, pMustCopyWebConfig);
            // Runs during construction, so an exception thrown again by the presenter leaves this
            // constructor, and the caller gets no form.
            deployPresenter.DeployApplication();
        }

        /// <summary>
        /// Creates the presenter without deploying; the caller must call DeployApplicationPlugin.
        /// </summary>
        public FrmDeploy(PluginDTO pPluginDTO)
        {
            // Requis pour la prise en charge du Concepteur Windows Form
            InitializeComponent();
            deployPresenter = new DeployPresenter(this, pPluginDTO);
        }

        /// <summary>
        /// After a successful deploy, the form closes at once by calling the timer handler directly
        /// instead of waiting for a tick. After a failed copy it stays open with Close enabled, and
        /// exceptions from the deploy reach the caller.
        /// </summary>
        public IPluginView DeployApplicationPlugin()
        {
            IPluginView lResult = deployPresenter.DeployApplicationPlugin();
            if (deployPresenter.WasDeployWithSucess)
            {
                this.tmrMessage_Tick(null, null);
            }
            return lResult;
        }

        #endregion

        protected override void Dispose( bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDeploy));
            this.btnStart = new System.Windows.Forms.Button();
            this.tmrMessage = new System.Windows.Forms.Timer(this.components);
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.lstApplicationFile = new System.Windows.Forms.ListView();
            this.clmStatus = new System.Windows.Forms.ColumnHeader(resources.GetString("lstApplicationFile.Columns"));
            this.clmFilename = new System.Windows.Forms.ColumnHeader();
            this.clmSource = new System.Windows.Forms.ColumnHeader();
            this.clmDestination = new System.Windows.Forms.ColumnHeader();
            this.clmMessage = new System.Windows.Forms.ColumnHeader();
            this.pnlBotton.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            //
            this.lblVersion = new System.Windows.Forms.Label();
            resources.ApplyResources(this.pnlTop, "pnlTop");
            // 
            // pnlLeft
            // 
            resources.ApplyResources(this.pnlLeft, "pnlLeft");
            // 
            // pnlRight
            // 
            resources.ApplyResources(this.pnlRight, "pnlRight");
            // 
            // pnlBotton
            // 
            this.pnlBotton.Controls.Add(this.lblVersion);
            this.pnlBotton.Controls.Add(this.btnStart);
            this.pnlBotton.Controls.Add(this.btnClose);
            resources.ApplyResources(this.pnlBotton, "pnlBotton");
            this.pnlBotton.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlBotton.Controls.SetChildIndex(this.btnStart, 0);
            this.pnlBotton.Controls.SetChildIndex(this.lblVersion, 0);
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.pictureBox1);
            this.grbContent.Controls.Add(this.lstApplicationFile);
            resources.ApplyResources(this.grbContent, "grbContent");
            // 
            // pnlTopBar
            // 
            resources.ApplyResources(this.pnlTopBar, "pnlTopBar");
            // 
            // lblCaption
            // 
            resources.ApplyResources(this.lblCaption, "lblCaption");
            // 
            // lblMinimize
            // 
            resources.ApplyResources(this.lblMinimize, "lblMinimize");
            // 
            // lblMaximize
            // 
            resources.ApplyResources(this.lblMaximize, "lblMaximize");
            // 
            // btnStart
            // 
            resources.ApplyResources(this.btnStart, "btnStart");
            this.btnStart.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.btnStart.Name = "btnStart";
            this.btnStart.UseVisualStyleBackColor = true;
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // tmrMessage
            // 
            this.tmrMessage.Interval = 1000;
            this.tmrMessage.Tick += new System.EventHandler(this.tmrMessage_Tick);
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Blue.jpg");
            this.imageList1.Images.SetKeyName(1, "Green.jpg");
            this.imageList1.Images.SetKeyName(2, "Red.jpg");
            // 
            // defaultLookAndFeel1
            // 
            this.defaultLookAndFeel1.LookAndFeel.SkinName = "iMaginary";
            // 
            // lstApplicationFile
            // 
            this.clmStatus.Tag = "Status";
            resources.ApplyResources(this.clmStatus, "clmStatus");
            resources.ApplyResources(this.clmFilename, "clmFilename");
            this.clmSource.Tag = "Origem";
            resources.ApplyResources(this.clmSource, "clmSource");
            this.clmDestination.Tag = "Destino";
            resources.ApplyResources(this.clmDestination, "clmDestination");
            this.clmMessage.Tag = "Mensagem";
            resources.ApplyResources(this.clmMessage, "clmMessage");
            this.lstApplicationFile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmStatus,
            this.clmFilename,
            this.clmSource,
            this.clmDestination,
            this.clmMessage});
            resources.ApplyResources(this.lstApplicationFile, "lstApplicationFile");
            this.lstApplicationFile.ForeColor = System.Drawing.SystemColors.GrayText;
            this.lstApplicationFile.Name = "lstApplicationFile";
            this.lstApplicationFile.SmallImageList = this.imageList1;
            this.lstApplicationFile.UseCompatibleStateImageBehavior = false;
            this.lstApplicationFile.View = System.Windows.Forms.View.Details;
            // 
            // lblVersion
            // 
            resources.ApplyResources(this.lblVersion, "lblVersion");
            this.lblVersion.Name = "lblVersion";
            // 
            // FrmDeploy
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(250)), ((System.Byte)(250)), ((System.Byte)(250)));
            this.ControlBox = false;
            this.MaximizeBox = false;
            this.Name = "FrmDeploy";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.pnlBotton.ResumeLayout(false);
            this.pnlBotton.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            this.grbContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// The one-second timer that the presenter enables through TmrMessageEnabled to close the
        /// form.
        /// </summary>
        private System.Windows.Forms.Timer tmrMessage;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private System.Windows.Forms.ListView lstApplicationFile;
        private System.Windows.Forms.ColumnHeader clmStatus;
        private System.Windows.Forms.ColumnHeader clmFilename;
        private System.Windows.Forms.ColumnHeader clmSource;
        private System.Windows.Forms.ColumnHeader clmDestination;
        private System.Windows.Forms.ColumnHeader clmMessage;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label lblVersion;

        #region IDeployView Members

        public void InsertApplicationFile(ApplicationFile pApplicationFile, string pDeMessage)
        {
            // New rows use status image 0 and hold the file name, source, destination and message,
            // then scroll into view.
            ListViewItem itm = new ListViewItem(new string[] { "", pApplicationFile.DeApplicationFile, pApplicationFile.NmSource, pApplicationFile.NmDestination, pDeMessage }, 0);
            this.lstApplicationFile.Items.Add(itm);
            this.lstApplicationFile.EnsureVisible(this.lstApplicationFile.Items.Count - 1);
        }

        public void ShowForm()
        {
            this.Show();
        }

        /// <summary>
        /// Implemented explicitly because Form already has a Close method; it simply calls it.
        /// </summary>
        void IDeployView.Close()
        {
            this.Close();
        }

        public void ShowError(string pDeMessage)
        {
            MessageBox.Show(pDeMessage, "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The message text is ignored; the method only forces an immediate repaint so new rows
        /// appear while the deploy runs.
        /// </summary>
        public void UpdateQtFiles(string pMessage)
        {
            this.Refresh();
        }

        public void UpdateApplicationFile(ApplicationFile pApplicationFile, string pDeMessage, bool pWasCopied)
        {
            // Replaces the last row, relying on it being the row InsertApplicationFile just added
            // for this same file. That holds only when no other start event comes between.
            if (this.lstApplicationFile.Items.Count > 0)
            {
                this.lstApplicationFile.Items.RemoveAt(this.lstApplicationFile.Items.Count - 1);
            }

            ListViewItem itm;
            // Status image 1 marks a copied file and image 2 a file that was not copied.
            if (pWasCopied)
            {
                itm = new ListViewItem(new string[] { "", pApplicationFile.DeApplicationFile, pApplicationFile.NmSource, pApplicationFile.NmDestination, pDeMessage }, 1);
            }
            else
            {
                itm = new ListViewItem(new string[] { "", pApplicationFile.DeApplicationFile, pApplicationFile.NmSource, pApplicationFile.NmDestination, pDeMessage }, 2);
            }
            this.lstApplicationFile.Items.Add(itm);
            this.lstApplicationFile.EnsureVisible(this.lstApplicationFile.Items.Count - 1);
        }

        /// <summary>
        /// The counts are ignored; the method only repaints.
        /// </summary>
        public void UpdateSumary(int pQtFiles, int pQtCopiedFiles, int pQtNotCopiedFiles)
        {
            this.Refresh();
        }

        public bool EnableBtnStart
        {
            set { this.btnStart.Enabled = value; }
        }

        public bool EnableBtnClose
        {
            set { this.btnClose.Enabled = value; }
        }

        public bool ShowQuestion(string pQuestion)
        {
            if (MessageHelper.ShowQuestionBox(InternationalizationManager.GetString("msgConfirmation"), pQuestion))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Acts once: it stops the timer and closes the form, so closing follows about one second
        /// after the presenter enables it.
        /// </summary>
        private void tmrMessage_Tick(object sender, EventArgs e)
        {
            this.tmrMessage.Stop();
            this.Close();
        }

        public bool TmrMessageEnabled
        {
            get { return this.tmrMessage.Enabled; }
            set { this.tmrMessage.Enabled = value; }
        }

        /// <summary>
        /// Hides the form without closing it; the timer started afterwards still closes it.
        /// </summary>
        public void HideForm()
        {
            this.Visible = false;
        }

        #endregion

        private void btnStart_Click(object sender, EventArgs e)
        {

        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
