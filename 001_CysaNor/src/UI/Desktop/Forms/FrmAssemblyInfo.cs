using System;
using System.IO;
using System.Windows.Forms;
using System.ServiceModel.Configuration;
using System.ServiceModel;
using System.Configuration;
using System.Reflection;
using System.Collections.Generic;

namespace CysaNor.UI.Desktop.Forms
{
    public class FrmAssemblyInfo : FrmModalBase
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTab.XtraTabControl tbcException;
        private DevExpress.XtraTab.XtraTabPage tbpAssemblies;
        private ListView lvwAssemblies;
        private DevExpress.XtraTab.XtraTabPage tbpServices;
        private ListView lvwServices;
        private Button btnOK;


        /// <summary>
        ///Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing"></param>
        /// <returns></returns>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region "Código generado por el Diseñador de Windows Forms"

        /// <summary>
        ///Método necesario para admitir el Diseñador. No se puede modificar
        ///el contenido del método con el editor de código.
        /// </summary>
        /// 
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.tbcException = new DevExpress.XtraTab.XtraTabControl();
            this.tbpAssemblies = new DevExpress.XtraTab.XtraTabPage();
            this.tbpServices = new DevExpress.XtraTab.XtraTabPage();
            this.lvwServices = new System.Windows.Forms.ListView();
            this.lvwAssemblies = new System.Windows.Forms.ListView();
            this.pnlBotton.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbcException)).BeginInit();
            this.tbcException.SuspendLayout();
            this.tbpAssemblies.SuspendLayout();
            this.tbpServices.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(640, 2);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(8, 359);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(632, 21);
            this.pnlRight.Size = new System.Drawing.Size(8, 359);
            // 
            // pnlBotton
            // 
            this.pnlBotton.Controls.Add(this.btnOK);
            this.pnlBotton.Location = new System.Drawing.Point(8, 317);
            this.pnlBotton.Size = new System.Drawing.Size(624, 63);
            this.pnlBotton.Controls.SetChildIndex(this.btnOK, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(624, 296);
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.tbcException);
            this.grbContent.Size = new System.Drawing.Size(624, 296);
            this.grbContent.Text = "";
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.Size = new System.Drawing.Size(640, 19);
            // 
            // lblCaption
            // 
            this.lblCaption.Size = new System.Drawing.Size(598, 19);
            this.lblCaption.Text = "Assembly Information";
            // 
            // btnOK
            // 
            this.btnOK.BackgroundImage = global::CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnOK.Location = new System.Drawing.Point(270, 16);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(84, 30);
            this.btnOK.TabIndex = 10;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tbcException
            // 
            this.tbcException.Appearance.BackColor = System.Drawing.Color.White;
            this.tbcException.Appearance.Options.UseBackColor = true;
            this.tbcException.AppearancePage.Header.BackColor = System.Drawing.Color.White;
            this.tbcException.AppearancePage.Header.BackColor2 = System.Drawing.Color.White;
            this.tbcException.AppearancePage.Header.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbcException.AppearancePage.Header.Options.UseBackColor = true;
            this.tbcException.AppearancePage.Header.Options.UseBorderColor = true;
            this.tbcException.AppearancePage.HeaderActive.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbcException.AppearancePage.HeaderActive.Options.UseBorderColor = true;
            this.tbcException.AppearancePage.HeaderDisabled.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbcException.AppearancePage.HeaderDisabled.Options.UseBorderColor = true;
            this.tbcException.AppearancePage.HeaderHotTracked.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbcException.AppearancePage.HeaderHotTracked.Options.UseBackColor = true;
            this.tbcException.AppearancePage.HeaderHotTracked.Options.UseBorderColor = true;
            this.tbcException.AppearancePage.PageClient.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbcException.AppearancePage.PageClient.Options.UseBorderColor = true;
            this.tbcException.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.tbcException.Location = new System.Drawing.Point(6, 11);
            this.tbcException.LookAndFeel.SkinName = "Black";
            this.tbcException.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tbcException.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbcException.Name = "tbcException";
            this.tbcException.PaintStyleName = "PropertyView";
            this.tbcException.SelectedTabPage = this.tbpAssemblies;
            this.tbcException.ShowTabHeader = DevExpress.Utils.DefaultBoolean.True;
            this.tbcException.Size = new System.Drawing.Size(612, 279);
            this.tbcException.TabIndex = 5;
            this.tbcException.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tbpAssemblies,
            this.tbpServices});
            // 
            // tbpAssemblies
            // 
            this.tbpAssemblies.Appearance.Header.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpAssemblies.Appearance.Header.Options.UseBorderColor = true;
            this.tbpAssemblies.Appearance.HeaderActive.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpAssemblies.Appearance.HeaderActive.Options.UseBorderColor = true;
            this.tbpAssemblies.Appearance.HeaderDisabled.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpAssemblies.Appearance.HeaderDisabled.Options.UseBorderColor = true;
            this.tbpAssemblies.Appearance.HeaderHotTracked.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpAssemblies.Appearance.HeaderHotTracked.Options.UseBorderColor = true;
            this.tbpAssemblies.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tbpAssemblies.Appearance.PageClient.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpAssemblies.Appearance.PageClient.Options.UseBackColor = true;
            this.tbpAssemblies.Appearance.PageClient.Options.UseBorderColor = true;
            this.tbpAssemblies.Controls.Add(this.lvwAssemblies);
            this.tbpAssemblies.Name = "tbpAssemblies";
            this.tbpAssemblies.Padding = new System.Windows.Forms.Padding(3);
            this.tbpAssemblies.Size = new System.Drawing.Size(610, 258);
            this.tbpAssemblies.Text = "Assemblies";
            // 
            // tbpServices
            // 
            this.tbpServices.Controls.Add(this.lvwServices);
            this.tbpServices.Name = "tbpServices";
            this.tbpServices.Size = new System.Drawing.Size(610, 258);
            this.tbpServices.Text = "Services";
            // 
            // lvwServices
            // 
            this.lvwServices.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwServices.GridLines = true;
            this.lvwServices.Location = new System.Drawing.Point(0, 0);
            this.lvwServices.Name = "lvwServices";
            this.lvwServices.Size = new System.Drawing.Size(607, 255);
            this.lvwServices.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwServices.TabIndex = 3;
            this.lvwServices.UseCompatibleStateImageBehavior = false;
            this.lvwServices.View = System.Windows.Forms.View.Details;
            // 
            // lvwAssemblies
            // 
            this.lvwAssemblies.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lvwAssemblies.GridLines = true;
            this.lvwAssemblies.Location = new System.Drawing.Point(3, 0);
            this.lvwAssemblies.Name = "lvwAssemblies";
            this.lvwAssemblies.Size = new System.Drawing.Size(607, 255);
            this.lvwAssemblies.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lvwAssemblies.TabIndex = 2;
            this.lvwAssemblies.UseCompatibleStateImageBehavior = false;
            this.lvwAssemblies.View = System.Windows.Forms.View.Details;
            // 
            // FrmAssemblyInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 380);
            this.Name = "FrmAssemblyInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Assembly Information";
            this.pnlBotton.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbcException)).EndInit();
            this.tbcException.ResumeLayout(false);
            this.tbpAssemblies.ResumeLayout(false);
            this.tbpServices.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        public FrmAssemblyInfo()
        {
            InitializeComponent();
            LoadAssemblies();
            ShowDialog();

        }

        private void LoadAssemblies()
        {
            Assembly[] oAssemblies = AppDomain.CurrentDomain.GetAssemblies();

            lvwAssemblies.Columns.Add("Assembly Name", 300, HorizontalAlignment.Left);
            lvwAssemblies.Columns.Add("Assembly Version", 100, HorizontalAlignment.Center);
            lvwAssemblies.Columns.Add("Modified", 140, HorizontalAlignment.Center);
            lvwAssemblies.Columns.Add("GAC", 40, HorizontalAlignment.Center);
            lvwAssemblies.Columns.Add("Path", 200, HorizontalAlignment.Left);

            ListViewItem item;
            System.DateTime DateModification;
            foreach (Assembly asm in oAssemblies)
            {
                if (asm.ToString().StartsWith("CysaNor"))
                {
                    item = new ListViewItem(asm.GetName().Name);
                    item.SubItems.Add(asm.GetName().Version.ToString());

                    DateModification = (new System.IO.FileInfo(asm.Location)).LastWriteTime;
                    item.SubItems.Add(DateModification.ToString("dd/MM/yyyy HH:mm:ss"));

                    if (asm.Location.ToLower().IndexOf("c:\\windows\\assembly") >= 0)
                    {
                        item.SubItems.Add("Yes");
                    }
                    else
                    {
                        item.SubItems.Add("No");
                    }

                    item.SubItems.Add(asm.Location);
                    lvwAssemblies.Items.Add(item);
                }
            }

            lvwServices.Columns.Add("URL Service", 580, HorizontalAlignment.Left);
            ListViewItem itemService;
            ClientSection client = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
            {
                ChannelEndpointElementCollection endpointCollection = client.ElementInformation.Properties[string.Empty].Value as ChannelEndpointElementCollection;
                {
                    foreach (ChannelEndpointElement endpointElement in endpointCollection)
                    {
                        itemService = new ListViewItem(endpointElement.Address.AbsoluteUri);
                        lvwServices.Items.Add(itemService);
                    }
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
