using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.UI.Desktop;
using CysaNor.UI.Desktop.Forms;
using CysaNor.Util;
using Xunit;
using Message = CysaNor.Entity.Core.Message;

namespace CysaNor.Tests.Desktop
{
    /// <summary>The modal window frame and the dialogs a program opens through the library.</summary>
    [Collection("Desktop UI")]
    public class DialogTests
    {
        /// <summary>A program's modal window: a field in the content, OK and Cancel at the bottom.</summary>
        private class FrmFrameTest : FrmModalBase
        {
            public readonly Button Ok = new Button { Name = "btnOK", Width = 80 };
            public readonly Button Cancel = new Button { Name = "btnCancel", Width = 80 };
            public readonly System.Windows.Forms.TextBox Field = new System.Windows.Forms.TextBox { Name = "txtField", Top = 60 };

            public FrmFrameTest()
            {
                Name = "FrmFrameTest";
                pnlBotton.Controls.Add(Ok);
                pnlBotton.Controls.Add(Cancel);
                grbContent.Controls.Add(new System.Windows.Forms.TextBox { Name = "txtOther", Top = 20 });
                grbContent.Controls.Add(Field);
            }

            public int BottomWidth { get { return pnlBotton.Width; } }
        }

        [Fact]
        public void ModalFrameSizesFromSettingsCentresItselfAndItsButtonsAndFocusesANamedControl()
        {
            Rectangle lBounds = Rectangle.Empty;
            bool lFieldFocused = false;
            using (FrmFrameTest lForm = new FrmFrameTest())
            {
                using (new DialogDriver().Then<FrmFrameTest>(f =>
                {
                    lBounds = f.Bounds;
                    // Pressing on the drawn title bar starts a window drag (none on Mono).
                    f.FrmModalBase_MouseDown(f, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                    f.SetFocus("txtField");
                    lFieldFocused = f.ActiveControl == f.Field;
                    f.Close();
                }))
                {
                    lForm.ShowDialog();
                }

                // App.config: FrmFrameTest.Height 300, FrmFrameTest.Width 500.
                Rectangle lScreen = Screen.PrimaryScreen.Bounds;
                Assert.Equal(new Rectangle((lScreen.Width - 500) / 2, (lScreen.Height - 300) / 2, 500, 300), lBounds);
                Assert.Equal((lForm.BottomWidth - 160) / 2, lForm.Ok.Left);
                Assert.Equal(lForm.BottomWidth / 2, lForm.Cancel.Left);
                Assert.True(lFieldFocused);
            }
        }

        [Fact]
        public void ValidationSummaryListsMessagesAndDoubleClickPicksTheControlToFocus()
        {
            Bind lBind = new Bind { NmControl = "txtName", DeCaption = "Nome" };
            Message lMessage = new Message("Nome obrigatório") { Validator = new Validator { Bind = lBind } };
            ShowMessageDTO lDTO = new ShowMessageDTO(new MessageList { lMessage, new Message("Aviso geral") });
            string[] lRows = null;

            using (new DialogDriver().Then<FrmShowMessage>(f =>
            {
                ListView lList = Ui.Find<ListView>(f, "lvwMessageList");
                lRows = lList.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                lList.Items[0].Selected = true;
                Ui.Raise(lList, "OnDoubleClick", EventArgs.Empty);
            }))
            {
                MessageHelper.ShowMessage(lDTO);
            }

            Assert.Equal(new[] { "Nome obrigatório|Nome", "Aviso geral" }, lRows);
            Assert.Equal("txtName", lDTO.NmControlToFocus);
        }

        [Theory]
        [InlineData("btnYes", 0, true)]
        [InlineData("btnNo", 0, false)]
        [InlineData(null, 300, false)]
        public void QuestionReturnsTheAnswerAndClosesByItselfAsNo(string pButton, int pMsecClose, bool pExpected)
        {
            bool lAnswer;
            if (pButton == null)
            {
                lAnswer = MessageHelper.ShowQuestionBox("Pergunta", "Continuar?", pMsecClose);
            }
            else
            {
                using (new DialogDriver().Then<FrmConfirmMessage>(f => Ui.Find<Button>(f, pButton).PerformClick()))
                {
                    lAnswer = MessageHelper.ShowQuestionBox("Pergunta", "Continuar?");
                }
            }
            Assert.Equal(pExpected, lAnswer);
        }

        [Fact]
        public void MessageShowsItsTextAndClosesByItselfWhenTimed()
        {
            string lShown = null;
            using (new DialogDriver().Then<FrmShowMessageSimple>(f => { lShown = Ui.Find<Label>(f, "lblMessage").Text; f.Close(); }))
            {
                MessageHelper.ShowMessage("Registro gravado.");
            }
            Assert.Equal("Registro gravado.", lShown);

            DateTime lStart = DateTime.Now;
            MessageHelper.ShowMessage(new ShowMessageDTO("Some sozinho") { StartTimer = true, Interval = 300 });
            Assert.True(DateTime.Now - lStart < TimeSpan.FromSeconds(10));
        }

        [Fact]
        public void ExceptionDialogShowsMessageStackAndInnerExceptionAndSavesALogFile()
        {
            Exception lError;
            try
            {
                throw new InvalidOperationException("Falha desk-7Q2", new ArgumentException("causa interna"));
            }
            catch (Exception ex)
            {
                lError = ex;
            }
            string lMessage = null, lDetail = null, lInner = null, lMail = null, lSaved = null;

            using (new DialogDriver()
                .Then<Form>(f =>
                {
                    lMessage = Ui.Find<TextBox>(f, "TxtMessage").Text;
                    lDetail = Ui.Find<TextBox>(f, "TxtException").Text;
                    lInner = Ui.Find<TextBox>(f, "TxtInnerException").Text;
                    lMail = Ui.Find<Label>(f, "lblMessageEmail").Text;
                    Ui.Find<TextBox>(f, "TxtComment").Text = "comentário do usuário";
                    Ui.Find<Button>(f, "btnSave").PerformClick();
                }, "FrmException")
                .Then<FrmShowMessageSimple>(f => { lSaved = Ui.Find<Label>(f, "lblMessage").Text; f.Close(); })
                .Then<Form>(f => Ui.Find<Button>(f, "btnClose").PerformClick(), "FrmException"))
            {
                ExceptionUtil.ShowExceptionToUser(lError, new TestAppManager());
            }

            Assert.Equal("Falha desk-7Q2", lMessage);
            Assert.Contains("STACK TRACE", lDetail);
            Assert.Contains("ExceptionDialogShowsMessageStackAndInnerExceptionAndSavesALogFile", lDetail);
            Assert.Contains("causa interna", lInner);
            // must_skip_email_exception is true in App.config: no mail, so no mail result either.
            Assert.Equal("", lMail);
            Assert.NotNull(lSaved);
            string lFolder = ConfigurationManager.AppSettings["log_folder"];
            string lLog = Directory.GetFiles(lFolder == "" ? "." : lFolder, "*.log")
                .Select(File.ReadAllText).LastOrDefault(t => t.Contains("Falha desk-7Q2"));
            Assert.NotNull(lLog);
            Assert.Contains("comentário do usuário", lLog);
            Assert.Contains("causa interna", lLog);
        }

        [Fact]
        public void AssemblyInformationListsTheLibrary()
        {
            string[] lNames = null;
            using (new DialogDriver().Then<FrmAssemblyInfo>(f =>
            {
                lNames = Ui.Find<ListView>(f, "lvwAssemblies").Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();
                f.Close();
            }))
            {
                new FrmAssemblyInfo().Dispose();
            }
            Assert.Contains("CysaNor", lNames);
        }

        [Theory]
        [InlineData("CID", null, "cmbCity")]
        [InlineData("", "btnCancel", "")]
        public void FieldPickerFiltersFieldsByCaptionAndReturnsTheChosenName(string pFilter, string pButton, string pExpected)
        {
            Panel lHost = new Panel();
            lHost.Controls.Add(new CysaNor.UI.Desktop.Controls.TextBox { Name = "txtName", Caption = "Nome" });
            Panel lNested = new Panel();
            lNested.Controls.Add(new CysaNor.UI.Desktop.Controls.ComboBox { Name = "cmbCity", Caption = "Cidade" });
            lHost.Controls.Add(lNested);
            int lListed = 0;
            string lChosen;

            using (new DialogDriver().Then<FrmFocusControl>(f =>
            {
                CysaNor.UI.Desktop.Controls.TextBox lQuery = Ui.Find<CysaNor.UI.Desktop.Controls.TextBox>(f, "txtNmControlForQuery");
                lQuery.Text = pFilter;
                Ui.Raise(lQuery, "OnKeyUp", new KeyEventArgs(Keys.D));
                ListBox lList = Ui.Find<ListBox>(f, "lstControlList");
                lListed = lList.Items.Count;
                if (pButton != null)
                {
                    Ui.Find<Button>(f, pButton).PerformClick();
                    return;
                }
                lList.SelectedIndex = 0;
                Ui.Raise(lList, "OnKeyPress", new KeyPressEventArgs('\r'));
            }))
            {
                lChosen = new FrmFocusControl().StartForm(lHost);
            }

            Assert.Equal(pFilter == "" ? 2 : 1, lListed);
            Assert.Equal(pExpected, lChosen);
        }

        [Theory]
        [InlineData("http://127.0.0.1/ajuda", true)]
        [InlineData("", false)]
        public void BrowserOpensTheAddressAndRefusesAnEmptyOne(string pUrl, bool pExpected)
        {
            Uri lShown = null;
            bool lResult;
            using (FrmBrivalorBrowser lForm = new FrmBrivalorBrowser())
            {
                if (pUrl == "")
                {
                    lResult = lForm.StartForm(new BrowserDTO { Url = pUrl });
                }
                else
                {
                    using (new DialogDriver().Then<FrmBrivalorBrowser>(f =>
                    {
                        lShown = Ui.FindType<ExtendedWebBrowser.ExtendedWebBrowser>(f).Url;
                        Ui.Find<Button>(f, "btnOK").PerformClick();
                    }))
                    {
                        lResult = lForm.StartForm(new BrowserDTO { Url = pUrl, Title = "Ajuda", Size = "640;480" });
                    }
                    Assert.Equal(new Uri(pUrl), lShown);
                }
            }
            Assert.Equal(pExpected, lResult);
        }
    }
}
