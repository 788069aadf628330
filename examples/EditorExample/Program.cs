using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CysaNor.DAL;
using CysaNor.DataBind;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.Model;
using CysaNor.Scaffold;
using CysaNor.UI.Common.Util;
using CysaNor.UI.Desktop;
using CysaNor.UI.Desktop.Forms;
using CysaNor.Util;
using CysaNor.Validate;
using Application = System.Windows.Forms.Application;
using Message = CysaNor.Entity.Core.Message;

namespace EditorExample
{
    /// <summary>The entity the editor shows: a customer.</summary>
    public class Customer : IObjectValidate
    {
        public string Name { get; set; }
        public string BirthDate { get; set; }
        public string State { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>The states a customer can live in, as a data layer would return them.</summary>
    public class StateLookup : IModelProxy
    {
        public DataTable GetFromSQL(CriteriaDTO pCriteriaDTO)
        {
            DataTable lStates = new DataTable(pCriteriaDTO.NmObject);
            lStates.Columns.Add("CD_STATE");
            lStates.Columns.Add("NM_STATE");
            if (pCriteriaDTO.AddBlankItem)
                lStates.Rows.Add("", "");
            lStates.Rows.Add("PE", "Pernambuco");
            lStates.Rows.Add("RN", "Rio Grande do Norte");
            return lStates;
        }

        public object GetObjectById(Type pType, object pId) { return null; }
        public object GetObjectByProperty(Type pType, string pNmProperty, object pValue) { return null; }
        public void ExecuteSQLCommandByProcedure(CriteriaDTO pCriteriaDTO) { }
        public void InitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO) { }
        public void FinitializeMethodInvoke(EnvironmentDTO pEnvironmentDTO) { }
    }

    /// <summary>The editor window: the library's modal frame with tabs, Validate and Close.</summary>
    public class FrmCustomerEditor : FrmModalBase
    {
        public readonly TabControl Tabs = new TabControl { Dock = DockStyle.Fill };
        public readonly Button BtnValidate = new Button { Name = "btnOK", Text = "Validar", Top = 16, Width = 90, Height = 28 };
        public readonly Button BtnClose = new Button { Name = "btnCancel", Text = "Fechar", Top = 16, Width = 90, Height = 28 };

        public FrmCustomerEditor()
        {
            Name = "FrmCustomerEditor";
            lblCaption.Text = "Cliente";
            grbContent.Text = "";
            grbContent.Controls.Add(Tabs);
            pnlBotton.Controls.Add(BtnValidate);
            pnlBotton.Controls.Add(BtnClose);
            BtnClose.Click += (s, e) => Close();
        }
    }

    public static class Program
    {
        private static Bind NewBind(string pType, string pProperty, string pControl, string pControlProperty, DbType pDbType, string pCaption)
        {
            return new Bind
            {
                DeControlType = "CysaNor.UI.ViewType.Controls." + pType, NmProperty = pProperty, NmControl = pControl,
                NmControlProperty = pControlProperty, DbType = pDbType, BindType = BindType.Direct, DeCaption = pCaption,
                IsActive = true, NuControlWidth = 260, ValidatorList = new ValidatorList()
            };
        }

        private static void Require(Bind pBind, string pMessage)
        {
            pBind.IsRequired = true;
            pBind.ValidatorList.Add(new Validator
            {
                Bind = pBind, IsActive = true, Message = new Message(pMessage),
                ValidatorType = new ValidatorType((int)IdValidatorType.VALIDATE_REQUIRED_PROPERTY)
            });
        }

        /// <summary>
        /// The validator's messages for the binds.
        /// </summary>
        private static MessageList Validate(BindList pBinds)
        {
            return new ValidatorManager().ExecuteValidation(pBinds).MessageList;
        }

        /// <summary>
        /// Lays out a customer editor from its binds, shows a customer in it and validates it on
        /// "Validar". With --demo the program presses "Validar" itself, closes the message window
        /// and then the editor, printing what it saw.
        /// </summary>
        [STAThread]
        public static void Main(string[] pArgs)
        {
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo("pt-BR");
            bool lDemo = Array.IndexOf(pArgs, "--demo") >= 0;

            Bind lName = NewBind("TextBox", "Name", "txtName", "Text", DbType.String, "Nome");
            Require(lName, "Informe o nome do cliente.");
            Bind lBirth = NewBind("MaskedTextBox", "BirthDate", "mskBirthDate", "Text", DbType.String, "Nascimento");
            lBirth.Mask = "00/00/0000";
            lBirth.AvailableCharacters = AvailableCharacters.OnlyValidDate;
            Bind lState = NewBind("ComboBox", "State", "cmbState", "SelectedValue", DbType.String, "Estado");
            lState.IsForeignKey = true;
            lState.NmForeignKeyTable = "STATE";
            lState.NmForeignKeyOrderBy = "NM_STATE";
            lState.NmForeignKeyDataTextField = "NM_STATE";
            lState.NmForeignKeyDataValueField = "CD_STATE";
            Require(lState, "Escolha o estado.");
            Bind lActive = NewBind("CheckBox", "IsActive", "chkActive", "Checked", DbType.Boolean, "Ativo");
            BindList lBinds = new BindList { lName, lBirth, lState, lActive };

            Customer lCustomer = new Customer { Name = "", BirthDate = "31/12/1980", State = "", IsActive = true };

            using (FrmCustomerEditor lEditor = new FrmCustomerEditor())
            {
                BindContainerList lPages = new BindContainerList("TabControl")
                {
                    new BindContainer { DeCaption = "Dados do cliente", NmControl = "tbpCustomer", BindList = lBinds }
                };
                new ScaffoldGeneratorWin(new StateLookup(), lPages, lEditor.Tabs);

                DataBindObjectWin lBinder = new DataBindObjectWin(lBinds, lEditor);
                lBinder.DataBindControlsByObject(lCustomer);

                lEditor.BtnValidate.Click += delegate
                {
                    lBinder.DataBindObjectByControls(lCustomer);
                    MessageList lMessages = Validate(lBinds);
                    Console.WriteLine("Customer: Name='{0}' BirthDate='{1}' State='{2}' IsActive={3}", lCustomer.Name, lCustomer.BirthDate, lCustomer.State, lCustomer.IsActive);
                    if (lMessages.Count == 0)
                    {
                        MessageHelper.ShowMessage(new ShowMessageDTO("Cliente válido.", MessageType.Information));
                        return;
                    }
                    foreach (Message lMessage in lMessages)
                        Console.WriteLine("Message: " + lMessage.DeMessageToDisplay);
                    ShowMessageDTO lSummary = new ShowMessageDTO(lMessages);
                    MessageHelper.ShowMessage(lSummary);
                    // A double-clicked message names the field to go to.
                    lEditor.SetFocus(lSummary.NmControlToFocus);
                };

                if (lDemo)
                    StartDemo(lEditor);
                lEditor.ShowDialog();
            }
        }

        /// <summary>Presses "Validar", then closes the messages window and the editor.</summary>
        private static void StartDemo(FrmCustomerEditor pEditor)
        {
            System.Windows.Forms.Timer lTimer = new System.Windows.Forms.Timer { Interval = 1500 };
            int lStep = 0;
            lTimer.Tick += delegate
            {
                lStep++;
                if (lStep == 1)
                {
                    pEditor.BeginInvoke((MethodInvoker)pEditor.BtnValidate.PerformClick);
                    return;
                }
                foreach (Form lForm in Application.OpenForms)
                {
                    if (lForm != pEditor)
                    {
                        Console.WriteLine("Shown: " + lForm.Name);
                        lForm.Close();
                        return;
                    }
                }
                lTimer.Stop();
                pEditor.Close();
            };
            lTimer.Start();
        }
    }
}
