/*
 * Shows a modal dialog for a caught exception, with its message, its full text with stack trace
 * and its inner exception each on a tab, plus a tab for a user comment. On load the form fills
 * those tabs. Unless the must_skip_email_exception setting converts to true, it then sends the
 * exception through ExceptionNotification and writes the outcome into a label. The buttons resend,
 * save the text with the comment to a log file, close the dialog, or end the thread's message
 * loop. The last button is enabled only by an app manager flag or for certain machine names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CysaNor.DTO;
using CysaNor.Singleton;
using CysaNor.Net;
using CysaNor.Util;

namespace CysaNor.UI.Desktop.Forms
{
    internal class FrmException : FrmModalBase
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSend;
        private DevExpress.XtraTab.XtraTabControl tbcException;
        private DevExpress.XtraTab.XtraTabPage tbpMensagem;
        private DevExpress.XtraTab.XtraTabPage tbpException;
        private DevExpress.XtraTab.XtraTabPage tbpInnerException;
        private System.Windows.Forms.TextBox TxtMessage;
        private System.Windows.Forms.TextBox TxtInnerException;
        private System.Windows.Forms.TextBox TxtException;
        private System.Windows.Forms.Button btnClose;
        private Button btnSave;
        private DevExpress.XtraTab.XtraTabPage tbpAddCommnent;
        private TextBox TxtComment;
        private Button btnCloseApplication;
        private Label lblMessageEmail;
        /// <summary>
        /// Set once in the constructor, then read by the load handler, Send and the save handler.
        /// </summary>
        private Exception exception;
        /// <summary>
        /// Forwarded to ExceptionNotification for both sending and saving; its
        /// AllowCloseApplication flag also gates the close-application button.
        /// </summary>
        private AppManagerSingleton appManagerLocalSingleton;
        #endregion

        #region Methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmException));
            this.label1 = new System.Windows.Forms.Label();
            this.tbcException = new DevExpress.XtraTab.XtraTabControl();
            this.tbpMensagem = new DevExpress.XtraTab.XtraTabPage();
            this.TxtMessage = new System.Windows.Forms.TextBox();
            this.tbpException = new DevExpress.XtraTab.XtraTabPage();
            this.TxtException = new System.Windows.Forms.TextBox();
            this.tbpInnerException = new DevExpress.XtraTab.XtraTabPage();
            this.TxtInnerException = new System.Windows.Forms.TextBox();
            this.tbpAddCommnent = new DevExpress.XtraTab.XtraTabPage();
            this.TxtComment = new System.Windows.Forms.TextBox();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCloseApplication = new System.Windows.Forms.Button();
            this.lblMessageEmail = new System.Windows.Forms.Label();
            this.pnlBotton.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tbcException)).BeginInit();
            this.tbcException.SuspendLayout();
            this.tbpMensagem.SuspendLayout();
            this.tbpException.SuspendLayout();
            this.tbpInnerException.SuspendLayout();
            this.tbpAddCommnent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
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
            this.pnlBotton.Controls.Add(this.btnCloseApplication);
            this.pnlBotton.Controls.Add(this.btnSave);
            this.pnlBotton.Controls.Add(this.btnClose);
            this.pnlBotton.Controls.Add(this.btnSend);
            resources.ApplyResources(this.pnlBotton, "pnlBotton");
            this.pnlBotton.Controls.SetChildIndex(this.btnSend, 0);
            this.pnlBotton.Controls.SetChildIndex(this.btnClose, 0);
            this.pnlBotton.Controls.SetChildIndex(this.btnSave, 0);
            this.pnlBotton.Controls.SetChildIndex(this.btnCloseApplication, 0);
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.lblMessageEmail);
            this.grbContent.Controls.Add(this.tbcException);
            this.grbContent.Controls.Add(this.label1);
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.label1.Name = "label1";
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
            resources.ApplyResources(this.tbcException, "tbcException");
            this.tbcException.LookAndFeel.SkinName = "Black";
            this.tbcException.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.tbcException.LookAndFeel.UseDefaultLookAndFeel = false;
            this.tbcException.Name = "tbcException";
            this.tbcException.SelectedTabPage = this.tbpMensagem;
            this.tbcException.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tbpMensagem,
            this.tbpException,
            this.tbpInnerException,
            this.tbpAddCommnent});
            // 
            // tbpMensagem
            // 
            this.tbpMensagem.Appearance.Header.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpMensagem.Appearance.Header.Options.UseBorderColor = true;
            this.tbpMensagem.Appearance.HeaderActive.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpMensagem.Appearance.HeaderActive.Options.UseBorderColor = true;
            this.tbpMensagem.Appearance.HeaderDisabled.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpMensagem.Appearance.HeaderDisabled.Options.UseBorderColor = true;
            this.tbpMensagem.Appearance.HeaderHotTracked.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpMensagem.Appearance.HeaderHotTracked.Options.UseBorderColor = true;
            this.tbpMensagem.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tbpMensagem.Appearance.PageClient.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpMensagem.Appearance.PageClient.Options.UseBackColor = true;
            this.tbpMensagem.Appearance.PageClient.Options.UseBorderColor = true;
            resources.ApplyResources(this.tbpMensagem, "tbpMensagem");
            this.tbpMensagem.Controls.Add(this.TxtMessage);
            this.tbpMensagem.Name = "tbpMensagem";
            // 
            // TxtMessage
            // 
            this.TxtMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.TxtMessage, "TxtMessage");
            this.TxtMessage.Name = "TxtMessage";
            this.TxtMessage.TextChanged += new System.EventHandler(this.TxtMessage_TextChanged);
            this.TxtMessage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cancelKeyPress);
            // 
            // tbpException
            // 
            this.tbpException.Appearance.Header.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpException.Appearance.Header.Options.UseBorderColor = true;
            this.tbpException.Appearance.HeaderActive.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpException.Appearance.HeaderActive.Options.UseBorderColor = true;
            this.tbpException.Appearance.HeaderDisabled.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpException.Appearance.HeaderDisabled.Options.UseBorderColor = true;
            this.tbpException.Appearance.HeaderHotTracked.BorderColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.tbpException.Appearance.HeaderHotTracked.Options.UseBorderColor = true;
            this.tbpException.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tbpException.Appearance.PageClient.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpException.Appearance.PageClient.Options.UseBackColor = true;
            this.tbpException.Appearance.PageClient.Options.UseBorderColor = true;
            this.tbpException.Controls.Add(this.TxtException);
            this.tbpException.Name = "tbpException";
            resources.ApplyResources(this.tbpException, "tbpException");
            // 
            // TxtException
            // 
            this.TxtException.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.TxtException, "TxtException");
            this.TxtException.Name = "TxtException";
            this.TxtException.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cancelKeyPress);
            // 
            // tbpInnerException
            // 
            this.tbpInnerException.Appearance.Header.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpInnerException.Appearance.Header.Options.UseBorderColor = true;
            this.tbpInnerException.Appearance.HeaderActive.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpInnerException.Appearance.HeaderActive.Options.UseBorderColor = true;
            this.tbpInnerException.Appearance.HeaderDisabled.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpInnerException.Appearance.HeaderDisabled.Options.UseBorderColor = true;
            this.tbpInnerException.Appearance.HeaderHotTracked.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpInnerException.Appearance.HeaderHotTracked.Options.UseBorderColor = true;
            this.tbpInnerException.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tbpInnerException.Appearance.PageClient.BorderColor = System.Drawing.Color.Gainsboro;
            this.tbpInnerException.Appearance.PageClient.Options.UseBackColor = true;
            this.tbpInnerException.Appearance.PageClient.Options.UseBorderColor = true;
            this.tbpInnerException.Controls.Add(this.TxtInnerException);
            this.tbpInnerException.Name = "tbpInnerException";
            resources.ApplyResources(this.tbpInnerException, "tbpInnerException");
            // 
            // TxtInnerException
            // 
            this.TxtInnerException.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.TxtInnerException, "TxtInnerException");
            this.TxtInnerException.Name = "TxtInnerException";
            this.TxtInnerException.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cancelKeyPress);
            // 
            // tbpAddCommnent
            // 
            this.tbpAddCommnent.Controls.Add(this.TxtComment);
            this.tbpAddCommnent.Name = "tbpAddCommnent";
            resources.ApplyResources(this.tbpAddCommnent, "tbpAddCommnent");
            // 
            // TxtComment
            // 
            this.TxtComment.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.TxtComment, "TxtComment");
            this.TxtComment.Name = "TxtComment";
            // 
            // btnSend
            // 
            resources.ApplyResources(this.btnSend, "btnSend");
            this.btnSend.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnSend.Name = "btnSend";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnSave
            // 
            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnSave.Name = "btnSave";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCloseApplication
            // 
            resources.ApplyResources(this.btnCloseApplication, "btnCloseApplication");
            this.btnCloseApplication.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnCloseApplication.Name = "btnCloseApplication";
            this.btnCloseApplication.UseVisualStyleBackColor = true;
            this.btnCloseApplication.Click += new System.EventHandler(this.btnCloseApplication_Click);
            // 
            // lblMessageEmail
            // 
            this.lblMessageEmail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.lblMessageEmail, "lblMessageEmail");
            this.lblMessageEmail.ForeColor = System.Drawing.Color.Black;
            this.lblMessageEmail.Name = "lblMessageEmail";
            // 
            // FrmException
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FrmException";
            this.Load += new System.EventHandler(this.FrmException_Load);
            this.pnlBotton.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbcException)).EndInit();
            this.tbcException.ResumeLayout(false);
            this.tbpMensagem.ResumeLayout(false);
            this.tbpMensagem.PerformLayout();
            this.tbpException.ResumeLayout(false);
            this.tbpException.PerformLayout();
            this.tbpInnerException.ResumeLayout(false);
            this.tbpInnerException.PerformLayout();
            this.tbpAddCommnent.ResumeLayout(false);
            this.tbpAddCommnent.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        internal FrmException(Exception pException, AppManagerSingleton pAppManagerSingleton)
            : base()
        {
            // This must run first, because the Enabled assignment below needs btnCloseApplication
            // to exist.
            this.InitializeComponent();
            this.exception = pException;
            this.appManagerLocalSingleton = pAppManagerSingleton;
            // One listed machine name is matched as a substring and the other must match exactly.
            this.btnCloseApplication.Enabled = pAppManagerSingleton.AllowCloseApplication || Environment.MachineName.Contains("BRIVALOR") ||
                Environment.MachineName == "NOTE-DEV01";
        }

        private void FrmException_Load(object sender, EventArgs e)
        {
            this.TxtMessage.Text = this.exception.Message.ToString();
            this.TxtException.Text = this.exception.ToString();
            this.TxtException.Text += " ****************** ";
            this.TxtException.Text += " STACK TRACE ";
            // The stack trace is appended only when present; an exception that was never thrown
            // has none.
            if (!String.IsNullOrEmpty(this.exception.StackTrace))
                this.TxtException.Text += this.exception.StackTrace.ToString();
            // Cleared first so the tab stays empty when there is no inner exception.
            this.TxtInnerException.Text = "";

            if (this.exception.InnerException != null)
                this.TxtInnerException.Text = this.exception.InnerException.ToString();

            if (ObjectExtension.ToBool(ConfigurationSettings.AppSettings["must_skip_email_exception"]) == false)
            {
                // Send catches its own failures, so loading the form does not throw from this
                // call.
                this.Send();
            }
        }

        private void TxtMessage_TextChanged(object sender, EventArgs e)
        {
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Marks each keystroke as handled, which makes the three exception text boxes read-only in
        /// effect. The comment box is not wired to this handler, so it stays editable.
        /// </summary>
        private void cancelKeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true;
        }

        private void btnSend_Click(object sender, EventArgs e)
        {
            Send();

            // Disabled after any attempt, even a failed one, since Send reports failure only in
            // the label.
            this.btnSend.Enabled = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Unlike Send, this path includes the user's comment in the text.
                StringBuilder msg = ExceptionNotification.ExceptionText(this.exception, this.appManagerLocalSingleton, this.TxtComment.Text);

                msg.SaveToLogFile(false);

                MessageHelper.ShowMessage(new ShowMessageDTO(InternationalizationManager.GetString("msgFileSuccessfullySaved")));
            }
            catch (Exception ex)
            {
                MessageHelper.ShowMessage(new ShowMessageDTO(ex.Message.ToString()));
            }
        }

        private void Send()
        {
            try
            {
                ExceptionNotification.Send(this.exception, this.appManagerLocalSingleton);

                this.lblMessageEmail.Text = InternationalizationManager.GetString("msgMailSuccesfullySent");
            }
            catch (Exception ex)
            {
                // On failure the full exception text replaces the success message in the label.
                this.lblMessageEmail.Text = ex.ToString();
            }
        }

        private void btnCloseApplication_Click(object sender, EventArgs e)
        {
            // Ends the calling thread's message loop and closes its windows, rather than closing
            // only this dialog.
            System.Windows.Forms.Application.ExitThread();
        }
    }
}
