/*
 * Plays a call recording in a modal form, first copying it by FTP to a local path when no file
 * exists there. ShowForm is the entry point: it stores the PlayerDTO, calls Download when the file
 * is missing, and then either gives the path to the embedded media control or, if the copy failed,
 * hides the form and shows the DTO's message. Download fills the two split-string fields that
 * HasGateway reads, and each GetRecordFile attempt writes to the same local path. To start away
 * from the beginning, a second, hidden MediaPlayer opens the file only to learn its length, and
 * its MediaOpened handler seeks the visible control.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CysaNor.DataBind;
using DevExpress.XtraEditors;
using System.Web;
using System.IO;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using CysaNor.UI.Desktop;
using CysaNor.Util;
using CysaNor.Entity.Core;
using CysaNor.UI.Desktop.Forms;
using DevExpress.XtraGrid.Views.Layout;
using System.ServiceModel.Channels;
using System.Linq.Expressions;
using System.Security.Permissions;
using System.ServiceModel;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using System.Media;
using WMPLib;
using CysaNor.IO;
using CysaNor.DTO;

namespace CysaNor.Audio.Forms
{
    public class FrmPlayer : FrmModalBase
    {
        #region Properties

        private System.ComponentModel.IContainer components;
        private AxWMPLib.AxWindowsMediaPlayer player;

        private string nmCurrentCompleteFile = "";
        private string nmCurrentFile = "";
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label lblNmFile;
        /// <summary>
        /// Request for the current ShowForm call; Download also writes its outcome back here
        /// (HasCopiedFile, DeMessage, Exception), and ShowForm reads it from there.
        /// </summary>
        private PlayerDTO playerDTO;
        /// <summary>
        /// DeFtpConnectionString split on ';': host, encrypted user, encrypted password, then
        /// optional encrypted gateway user and password. Set by Download and read by HasGateway.
        /// </summary>
        private string[] deFtpConnectionStringArray;
        /// <summary>
        /// Record server hosts split from DeRecordServer, or null when DeRecordServer is null,
        /// which makes HasGateway false.
        /// </summary>
        private string[] deRecordServerArray;
        private Entity.Core.Message message;
        private MessageList messageList;
        /// <summary>
        /// Player that is never shown; it only opens the file to read its total length for the seek
        /// in media_MediaOpened.
        /// </summary>
        private System.Windows.Media.MediaPlayer media;

        #endregion Properties

        #region Core

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Designer layout: the media control fills the content group box, and the bottom panel
        /// holds the file-name label above the OK button, whose Click hides the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPlayer));
            this.btnOK = new System.Windows.Forms.Button();
            this.lblNmFile = new System.Windows.Forms.Label();
            this.player = new AxWMPLib.AxWindowsMediaPlayer();
            this.pnlBotton.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.grbContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.player)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlTop
            // 
            this.pnlTop.Size = new System.Drawing.Size(489, 2);
            // 
            // pnlLeft
            // 
            this.pnlLeft.Size = new System.Drawing.Size(9, 333);
            // 
            // pnlRight
            // 
            this.pnlRight.Location = new System.Drawing.Point(480, 21);
            this.pnlRight.Size = new System.Drawing.Size(9, 333);
            // 
            // pnlBotton
            // 
            this.pnlBotton.Controls.Add(this.lblNmFile);
            this.pnlBotton.Controls.Add(this.btnOK);
            this.pnlBotton.Location = new System.Drawing.Point(9, 267);
            this.pnlBotton.Size = new System.Drawing.Size(471, 87);
            this.pnlBotton.Controls.SetChildIndex(this.btnOK, 0);
            this.pnlBotton.Controls.SetChildIndex(this.lblNmFile, 0);
            // 
            // pnlContent
            // 
            this.pnlContent.Size = new System.Drawing.Size(471, 246);
            // 
            // grbContent
            // 
            this.grbContent.Controls.Add(this.player);
            this.grbContent.Size = new System.Drawing.Size(471, 246);
            this.grbContent.Text = "";
            // 
            // pnlTopBar
            // 
            this.pnlTopBar.Size = new System.Drawing.Size(489, 19);
            // 
            // lblCaption
            // 
            this.lblCaption.Size = new System.Drawing.Size(443, 19);
            this.lblCaption.Text = "BRIVALOR Player";
            // 
            // lblMinimize
            // 
            this.lblMinimize.Location = new System.Drawing.Point(421, 0);
            // 
            // btnOK
            // 
            this.btnOK.AutoSize = true;
            this.btnOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnOK.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btnOK.FlatAppearance.BorderSize = 0;
            this.btnOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Verdana", 8.25F);
            this.btnOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.btnOK.Image = global::CysaNor.Properties.Resources.imgBtnOkSmall;
            this.btnOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.btnOK.Location = new System.Drawing.Point(0, 37);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(471, 44);
            this.btnOK.TabIndex = 17;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // lblNmFile
            // 
            this.lblNmFile.Dock = System.Windows.Forms.DockStyle.Top;
            this.lblNmFile.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNmFile.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.lblNmFile.Location = new System.Drawing.Point(0, 0);
            this.lblNmFile.Name = "lblNmFile";
            this.lblNmFile.Size = new System.Drawing.Size(471, 42);
            this.lblNmFile.TabIndex = 18;
            this.lblNmFile.Text = "lblNmFile";
            // 
            // player
            // 
            this.player.Dock = System.Windows.Forms.DockStyle.Fill;
            this.player.Enabled = true;
            this.player.Location = new System.Drawing.Point(3, 17);
            this.player.Name = "player";
            this.player.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("player.OcxState")));
            this.player.Size = new System.Drawing.Size(465, 226);
            this.player.TabIndex = 0;
            // 
            // FrmPlayer
            // 
            this.ClientSize = new System.Drawing.Size(489, 354);
            this.Name = "FrmPlayer";
            this.Text = "BRIVALOR Player";
            this.pnlBotton.ResumeLayout(false);
            this.pnlBotton.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.grbContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.player)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion Core

        #region Constructor

        public FrmPlayer()
        {
            InitializeComponent();

            media = new System.Windows.Media.MediaPlayer();
            media.MediaOpened += new EventHandler(media_MediaOpened);
        }

        #endregion Constructor

        #region Public Methods

        /// <summary>
        /// Seeks the visible player to VlDuration seconds before the end and plays: for a
        /// 300-second file and VlDuration 120, playback starts at 180. If the length has no
        /// TimeSpan, neither seek nor play happens.
        /// </summary>
        public void media_MediaOpened(object obj, EventArgs e)
        {
            if (media.NaturalDuration.HasTimeSpan)
            {
                player.Ctlcontrols.currentPosition = media.NaturalDuration.TimeSpan.TotalSeconds - playerDTO.VlDuration;
                player.Ctlcontrols.play();
                this.Refresh();
                player.Refresh();
            }
        }

        public void ShowForm(PlayerDTO pPlayerDTO)
        {
            playerDTO = pPlayerDTO;

            if (!FileUtil.FilesExists(playerDTO.DeFilePath))
            {
                // Playback stops and the URL is cleared before Download, because GetRecordFile
                // recreates the file at DeFilePath and deletes it when an attempt fails.
                if (player.playState == WMPLib.WMPPlayState.wmppsPlaying)
                {                
                   player.Ctlcontrols.stop();
                }

                player.URL = string.Empty;

                Download(playerDTO.DeFilePath, playerDTO.NmFile);

                // On a failed copy the form is hidden, the text Download left in DeMessage is
                // shown, and the method returns before the form becomes visible.
                if (!playerDTO.HasCopiedFile)
                {
                    this.Visible = false;

                    message = new Entity.Core.Message(playerDTO.DeMessage);
                    messageList = new MessageList();
                    messageList.Add(message);

                    MessageHelper.ShowMessage(new ShowMessageDTO(messageList));

                    return;
                }

                lblNmFile.Text = "Arquivo:" + playerDTO.DeFilePath;
                player.URL = playerDTO.DeFilePath;

                SetInitialCall();
            }
            else
            {
                // File already present: the URL is reassigned only when it differs, so reopening
                // the same recording does not reload it; SetInitialCall then decides whether to
                // seek or resume.
                if (player.URL != playerDTO.DeFilePath)
                {
                    lblNmFile.Text = "Arquivo:" + playerDTO.DeFilePath;
                    player.URL = playerDTO.DeFilePath;
                }

                SetInitialCall();
            }

            this.Visible = true;
            this.TopMost = true;
        }

        /// <summary>
        /// Either opens the file in the hidden player, whose MediaOpened event then seeks and
        /// plays, or calls play only when the control is stopped, so a playing or paused recording
        /// is left as it is.
        /// </summary>
        private void SetInitialCall()
        {
            if (playerDTO.MustSetInitialCallNotFromBegining)
            {
                media.Close();
                // new Uri needs player.URL to be an absolute path.
                media.Open(new Uri(player.URL));
            }
            else
            {
                if (player.playState == WMPLib.WMPPlayState.wmppsStopped)
                {
                    player.Ctlcontrols.play();
                }
            }
        }

        #endregion Public Methods

        #region Private Methods

        private void SetNmFileComplete()
        {
            String[] deRecordServerArray = playerDTO.DeRecordServer.Split(';');

            for (int i = 0; (i < deRecordServerArray.Length) && (!playerDTO.HasFoundFile); i++)
            {
                nmCurrentCompleteFile = @"\\" + deRecordServerArray[i] + @"\" + playerDTO.DeCallType + @"\" + playerDTO.IdProject + @"\" + playerDTO.DtCall + @"\" + playerDTO.NmFile;
                nmCurrentFile = playerDTO.NmFile;

                if (System.IO.File.Exists(nmCurrentCompleteFile))
                {
                    player.URL = nmCurrentCompleteFile;
                    lblNmFile.Text = "Arquivo:" + player.URL;
                    playerDTO.HasFoundFile = true;
                }
                else
                {
                    nmCurrentCompleteFile = "";
                    player.URL = nmCurrentCompleteFile;
                }
            }
        }

        #endregion Private Methods

        #region Actions

        /// <summary>
        /// Hides instead of closing, so this instance and its player stay available for the next
        /// ShowForm call.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        #endregion Actions

        #region File transfer operation

        /// <summary>
        /// True only when DeRecordServer was given and the connection string has more than three
        /// parts, meaning gateway credentials follow host, user and password.
        /// </summary>
        private bool HasGateway()
        {
            return deRecordServerArray != null && deFtpConnectionStringArray != null && deFtpConnectionStringArray.Length > 3;
        }

        /// <summary>
        /// Tries the connection string's host with the user credentials first. If that fails and a
        /// gateway is set up, each record server is tried with the gateway credentials, first in
        /// copy_pending and then in copy_success, stopping at the first success.
        /// playerDTO.HasCopiedFile gets the final Result.
        /// </summary>
        private void Download(string filePath, string fileName)
        {
            deFtpConnectionStringArray = playerDTO.DeFtpConnectionString.Split(';');
            deRecordServerArray = (playerDTO.DeRecordServer != null) ? playerDTO.DeRecordServer.Split(';') : null;
            string usuario = deFtpConnectionStringArray[0];
            string usuarioUser = RSACryptoUtil.RSACryptoHelper.Decrypt(deFtpConnectionStringArray[1]);
            string usuarioPassword = RSACryptoUtil.RSACryptoHelper.Decrypt(deFtpConnectionStringArray[2]);

            string gatewayUser = string.Empty;
            string gatewayPassword = string.Empty;

            if (HasGateway())
            {
                gatewayUser = RSACryptoUtil.RSACryptoHelper.Decrypt(deFtpConnectionStringArray[3]);
                gatewayPassword = RSACryptoUtil.RSACryptoHelper.Decrypt(deFtpConnectionStringArray[4]);
            }

            string pUri = string.Empty;
            pUri = @"ftp://" + usuario +  @"/" + playerDTO.DeRemoteFile;
            
            ReturnDTO results = GetRecordFile(pUri, usuarioUser, usuarioPassword, true, false);
            // Keeps the first attempt's exception; it is replaced only on final failure when a
            // gateway was tried.
            playerDTO.Exception = results.Exception;

            if (!results.Result && HasGateway())
            {
                foreach (string deRecordServer in deRecordServerArray)
                {
                    pUri = @"ftp://" + deRecordServer +  @"/" + playerDTO.DeRemoteFile;

                    results = GetRecordFile(pUri, gatewayUser, gatewayPassword, false, true);
                    if (results.Result)
                    {
                        break;
                    }
                    results = GetRecordFile(pUri, gatewayUser, gatewayPassword, false, false);
                    if (results.Result)
                    {
                        break;
                    }
                }      
            }

            // With a gateway, the reported URI is reset to the default server's, but the exception
            // comes from the last record-server attempt.
            if (!results.Result)
            {
                if (HasGateway())
                {
                    pUri = @"ftp://" + usuario +  @"/" + playerDTO.DeRemoteFile;
                    playerDTO.Exception = results.Exception;
                }
                playerDTO.DeMessage = "Erro ao copiar arquivo. " +  pUri + " - " + results.Exception.Message;
            }

            playerDTO.HasCopiedFile = results.Result;
        }

        /// <summary>
        /// Streams pUri into DeFilePath in 2048-byte chunks until Read returns 0. The local file is
        /// created or truncated before the request and is deleted in finally when the attempt
        /// fails. Result starts true from the ReturnDTO constructor; a caught error stores the
        /// exception and sets Result false. Paths on servers other than the default are first
        /// rewritten by GetRecordFileAlternativePath.
        /// </summary>
        private ReturnDTO GetRecordFile(string pUri, string pFtpUserID, string pFtpPassword, bool pIsDefaultServer, bool pIsPending)
        {
            ReturnDTO pReturnDTO = new ReturnDTO();
            FileStream outputStream = new FileStream(playerDTO.DeFilePath, FileMode.Create);

            if (!pIsDefaultServer)
            {
                pUri = GetRecordFileAlternativePath(pUri, pIsPending);                
            }

            try
            {
                FtpWebRequest pFtpWebRequest = (FtpWebRequest)FtpWebRequest.Create(new Uri(pUri));
                pFtpWebRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                pFtpWebRequest.UseBinary = true;
                pFtpWebRequest.Credentials = new NetworkCredential(pFtpUserID, pFtpPassword);

                WebProxy px = new WebProxy();
                px.IsBypassed(new Uri(pUri));
                pFtpWebRequest.Proxy = px;


                FtpWebResponse response = (FtpWebResponse)pFtpWebRequest.GetResponse();
                Stream ftpStream = response.GetResponseStream();
                long cl = response.ContentLength;
                int bufferSize = 2048;
                int readCount;
                byte[] buffer = new byte[bufferSize];

                readCount = ftpStream.Read(buffer, 0, bufferSize);
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = ftpStream.Read(buffer, 0, bufferSize);
                }

                ftpStream.Close();
                response.Close();

                pReturnDTO.Result = true;

            }
            catch (Exception exception)
            {
                pReturnDTO.Exception = exception;
                pReturnDTO.Result = false;

            }
            finally
            {
                outputStream.Close();
                if (!pReturnDTO.Result)
                {
                    File.Delete(outputStream.Name);
                }

            }

            return pReturnDTO;                
        }

        private string GetRecordFileAlternativePath(string pUri, bool pIsPending)
        {
            List<string> deFileSplitedList = new List<string>();
            foreach (string deFileSplited in pUri.Split('/'))
            {
                deFileSplitedList.Add(deFileSplited);
            }

            int folderIndex = (deFileSplitedList.Count > 4) ? deFileSplitedList.Count - 2 : deFileSplitedList.Count - 1;

            if (pIsPending)
            {
                deFileSplitedList[folderIndex] = "copy_pending/" + deFileSplitedList[folderIndex];
            }
            else
            {
                deFileSplitedList[folderIndex] = "copy_success/" + deFileSplitedList[folderIndex];
            }

            pUri = string.Join("/", deFileSplitedList.ToArray());

            return pUri;
        }

        #endregion File transfer operation
    }
}
