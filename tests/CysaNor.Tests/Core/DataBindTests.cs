using System;
using System.Data;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using CysaNor.DataBind;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.IView;
using CysaNor.Presenter;
using Xunit;
using TextBox = CysaNor.UI.Desktop.Controls.TextBox;
using CheckBox = CysaNor.UI.Desktop.Controls.CheckBox;
using ComboBox = CysaNor.UI.Desktop.Controls.ComboBox;

namespace CysaNor.Tests.Core
{
    /// <summary>
    /// A presenter binds a user and a data row to the project's desktop controls and back.
    /// </summary>
    public class DataBindTests
    {
        /// <summary>A view with one control per bind, named as the binds name them.</summary>
        internal sealed class FrmUser : Form, IViewDesktopTemplate
        {
            public FrmUser()
            {
                // The binder hands combos their key as text; .NET's DataView converts it to the
                // column's type, Mono's does not, so the lookup keeps its keys as text.
                DataTable lUserTypes = new DataTable();
                lUserTypes.Columns.Add("ID_USER_TYPE", typeof(string));
                lUserTypes.Columns.Add("NM_USER_TYPE", typeof(string));
                lUserTypes.Rows.Add(1, "Ativo");
                lUserTypes.Rows.Add(2, "Receptivo");
                ComboBox lCmbUserType = new ComboBox { Name = "cmbIdUserType" };
                Controls.Add(new TextBox { Name = "txtNmUser", MaxLength = 50 });
                Controls.Add(new TextBox { Name = "txtDePassword", MaxLength = 50, NmCryptoEngine = "RSACryptoHelper" });
                Controls.Add(new TextBox { Name = "txtDtBirth", MaxLength = 20 });
                Controls.Add(new CheckBox { Name = "chkIsActive" });
                Controls.Add(lCmbUserType);
                lCmbUserType.ValueMember = "ID_USER_TYPE";
                lCmbUserType.DisplayMember = "NM_USER_TYPE";
                lCmbUserType.DataSource = lUserTypes;
            }

            public string GetText(string pNmControl) { return Controls[pNmControl].Text; }
            public void ShowMessage(ShowMessageDTO pShowMessageDTO) { }
            public void ShowMessage(string pDeMessage) { }
            public bool ShowQuestion(string pDeQuestion) { return true; }
        }

        internal sealed class UserPresenter : PresenterBase
        {
            public UserPresenter(IViewTemplate pView) : base(pView) { }
            public void Show(BindList pBindList, object pObject) { ExecuteDataBindControlsByObject(pBindList, pObject); }
            public void Read(BindList pBindList, object pObject) { ExecuteDataBindObjectByControls(pBindList, pObject); }
            public void ReadBinds(BindList pBindList) { ExecuteDataBindBindListByControls(pBindList); }
            public void Clear(BindList pBindList) { ClearControlsByBindList(pBindList); }
        }

        internal static BindList GetUserBindList()
        {
            BindList lBindList = new BindList();
            lBindList.Add(NewBind(1, "NmUser", "NM_USER", DbType.String));
            lBindList.Add(NewBind(2, "DePassword", "DE_PASSWORD", DbType.String));
            lBindList.Add(NewBind(3, "DtBirth", "DT_BIRTH", DbType.DateTime));
            lBindList.Add(NewBind(4, "IsActive", "IS_ACTIVE", DbType.Boolean));
            Bind lUserType = NewBind(5, "UserType.IdUserType", "ID_USER_TYPE", DbType.Int32);
            lUserType.BindType = BindType.NestedObjectOneLevel;
            lUserType.IsForeignKey = true;
            lUserType.NmForeignKeyDataTextField = "NM_USER_TYPE";
            BindUtil.SetBindControlValues(lUserType);
            lBindList.Add(lUserType);
            return lBindList;
        }

        private static Bind NewBind(int pIdBind, string pNmProperty, string pNmColumn, DbType pDbType)
        {
            Bind lBind = new Bind { IdBind = pIdBind, NmProperty = pNmProperty, NmColumn = pNmColumn, DbType = pDbType, BindType = BindType.Direct, IsActive = true };
            BindUtil.SetBindControlValues(lBind);
            return lBind;
        }

        [Fact]
        public void PresenterBindsEntityAndRowToControlsAndBack()
        {
            CultureInfo lCulture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("pt-BR");
            try
            {
                using (FrmUser lForm = new FrmUser())
                {
                    UserPresenter lPresenter = new UserPresenter(lForm);
                    BindList lBindList = GetUserBindList();
                    User lUser = new User
                    {
                        NmUser = "Ana",
                        DePassword = RSACryptoUtil.RSACryptoHelper.Encrypt("segredo"),
                        DtBirth = new DateTime(1990, 3, 5),
                        IsActive = true,
                        UserType = new UserType { IdUserType = 2, NmUserType = "Receptivo" }
                    };

                    lPresenter.Show(lBindList, lUser);
                    Assert.Equal("Ana", lForm.GetText("txtNmUser"));
                    Assert.Equal("05/03/1990", lForm.GetText("txtDtBirth"));
                    Assert.Equal("segredo", ((TextBox)lForm.Controls["txtDePassword"]).Controls[0].Text);
                    Assert.True(((CheckBox)lForm.Controls["chkIsActive"]).Checked);
                    Assert.Equal("Receptivo", lForm.GetText("cmbIdUserType"));

                    lForm.Controls["txtNmUser"].Text = "Bia";
                    lForm.Controls["txtDtBirth"].Text = "28/02/1985";
                    ((ComboBox)lForm.Controls["cmbIdUserType"]).SelectedValue = "1";
                    User lRead = new User();
                    lPresenter.Read(lBindList, lRead);
                    Assert.Equal("Bia", lRead.NmUser);
                    Assert.Equal(new DateTime(1985, 2, 28), lRead.DtBirth);
                    Assert.Equal("segredo", RSACryptoUtil.RSACryptoHelper.Decrypt(lRead.DePassword));
                    Assert.Equal(1, lRead.UserType.IdUserType);
                    Assert.Equal("Ativo", lRead.UserType.NmUserType);

                    lPresenter.ReadBinds(lBindList);
                    Assert.Equal("Bia", lBindList.GetBindByNmColumn("NM_USER").VlProperty);
                    Assert.Equal(1, lBindList.GetBindByNmColumn("ID_USER_TYPE").VlProperty);
                    Assert.Equal("Ativo", lBindList.GetBindByNmColumn("ID_USER_TYPE").VlText);

                    // After a read into the bind list the presenter still shows entities.
                    lPresenter.Show(lBindList, lUser);
                    Assert.Equal("Ana", lForm.GetText("txtNmUser"));

                    // A Date bind shows and reads its text box as a DateTime bind does.
                    lBindList.GetBindByNmColumn("DT_BIRTH").DbType = DbType.Date;
                    lPresenter.Show(lBindList, lUser);
                    Assert.Equal("05/03/1990", lForm.GetText("txtDtBirth"));
                    lPresenter.Read(lBindList, lRead);
                    Assert.Equal(new DateTime(1990, 3, 5), lRead.DtBirth);

                    DataTable lTable = new DataTable();
                    lTable.Columns.Add("NM_USER", typeof(string));
                    lTable.Columns.Add("DE_PASSWORD", typeof(string));
                    lTable.Columns.Add("DT_BIRTH", typeof(DateTime));
                    lTable.Columns.Add("IS_ACTIVE", typeof(bool));
                    lTable.Columns.Add("ID_USER_TYPE", typeof(int));
                    lTable.Rows.Add("Carla", RSACryptoUtil.RSACryptoHelper.Encrypt("x"), DBNull.Value, false, 1);
                    new DataBindObjectWin(lBindList, lForm).DataBindControlsByDataRow(lTable.Rows[0]);
                    Assert.Equal("Carla", lForm.GetText("txtNmUser"));
                    Assert.False(((CheckBox)lForm.Controls["chkIsActive"]).Checked);
                    Assert.Equal("Ativo", lForm.GetText("cmbIdUserType"));

                    ((ComboBox)lForm.Controls["cmbIdUserType"]).SelectedValue = "2";
                    lPresenter.Clear(lBindList);
                    Assert.Equal("", lForm.GetText("txtNmUser"));
                    Assert.False(((CheckBox)lForm.Controls["chkIsActive"]).Checked);
                    Assert.Equal(-1, ((ComboBox)lForm.Controls["cmbIdUserType"]).SelectedIndex);
                }
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lCulture;
            }
        }
    }
}
