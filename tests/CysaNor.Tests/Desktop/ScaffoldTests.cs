using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CysaNor.Entity.Core;
using CysaNor.Scaffold;
using DevExpress.XtraTab;
using Xunit;
using D = CysaNor.UI.Desktop.Controls;

namespace CysaNor.Tests.Desktop
{
    /// <summary>Editors laid out from bind metadata: one control per bind, built by the control factory.</summary>
    [Collection("Desktop UI")]
    public class ScaffoldTests
    {
        private static Bind NewBind(string pType, string pName, string pCaption)
        {
            return new Bind { DeControlType = "CysaNor.UI.ViewType.Controls." + pType, NmControl = pName, DeCaption = pCaption, IsActive = true, NuControlWidth = 220, NuControlHeigth = 30 };
        }

        private static Bind Lookup(Bind pBind)
        {
            pBind.IsForeignKey = true;
            pBind.NmForeignKeyTable = "CITY";
            pBind.NmForeignKeyOrderBy = "NM_CITY";
            pBind.NmForeignKeyDataTextField = "NM_CITY";
            pBind.NmForeignKeyDataValueField = "ID_CITY";
            pBind.MustFilterByIdProject = true;
            return pBind;
        }

        [Fact]
        public void EditorIsLaidOutAsTabsOfLabelledControlsOneForEachBind()
        {
            BindContainer lData = new BindContainer { DeCaption = "Dados;Pessoais", NmControl = "tbpData", ControlWidth = 600, ControlHeigth = 400, BindList = new BindList() };
            Bind lMasked = NewBind("MaskedTextBox", "mskBirth", "Nascimento");
            lMasked.Mask = "00/00/0000";
            lMasked.AvailableCharacters = CysaNor.UI.Common.Util.AvailableCharacters.OnlyValidDate;
            Bind lList = Lookup(NewBind("ListBox", "lstCities", "Cidades"));
            lList.NmControlProperty = "SelectedValues";
            Bind lHidden = NewBind("TextBox", "txtHidden", "Oculto");
            lHidden.IsActive = false;
            lData.BindList.AddRange(new[] {
                NewBind("TextBox", "txtName", "Nome"), lMasked, Lookup(NewBind("ComboBox", "cmbCity", "Cidade")), lList,
                NewBind("CheckBox", "chkActive", "Ativo"), NewBind("RadioButton", "rdbYes", "Sim"), NewBind("DateTimePicker", "dtpStart", "Início"),
                NewBind("CalendarGroup", "cgPeriod", "Período"), NewBind("Button", "btnGo", "Executar"), NewBind("Label", "lblTitle__TH", "Título"), lHidden });
            BindContainer lOther = new BindContainer { DeCaption = "Outros", NmControl = "tbpOther", BindList = new BindList { NewBind("TextBox", "txtNote", "Observação") } };
            BindContainerList lContainers = new BindContainerList("TabControl") { lData, lOther };
            LookupProxy lProxy = new LookupProxy();
            TabControl lTabs = new TabControl { Dock = DockStyle.Fill };

            new ScaffoldGeneratorWin(lProxy, lContainers, lTabs, 12);

            using (Ui.Show(lTabs))
            {
                Assert.Equal(new[] { "Dados - Pessoais", "Outros" }, lTabs.TabPages.Cast<TabPage>().Select(p => p.Text));
                Assert.Equal(new[] { "tbpData", "tbpOther" }, lTabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                TabPage lPage = lTabs.TabPages[0];
                Assert.IsType<D.TabPageContent>(lPage.Controls[0]);
                Assert.Equal("Nome", Ui.Find<D.TextBox>(lPage, "txtName").Caption);
                Assert.Equal(220, Ui.Find<D.TextBox>(lPage, "txtName").Width);
                Assert.Equal("00/00/0000", Ui.Find<D.MaskedTextBox>(lPage, "mskBirth").Mask);
                Assert.Equal("Ativo", Ui.Find<D.CheckBox>(lPage, "chkActive").Text);
                Assert.IsType<D.RadioButton>(Ui.Find<Control>(lPage, "rdbYes"));
                Assert.Equal("Início", Ui.Find<D.DateTimePicker>(lPage, "dtpStart").Caption);
                Assert.Equal("Período", Ui.Find<D.CalendarGroup>(lPage, "cgPeriod").Caption);
                Assert.Equal("Executar", Ui.Find<D.Button>(lPage, "btnGo").Text);
                Assert.Equal("Título", Ui.Find<D.Label>(lPage, "lblTitle__TH").Text);
                Assert.Empty(lPage.Controls.Find("txtHidden", true));
                Assert.NotEmpty(lTabs.TabPages[1].Controls.Find("txtNote", true));

                // Lookups come through the model proxy, filtered by the project; the combo asks
                // for a blank first item.
                D.ComboBox lCombo = Ui.Find<D.ComboBox>(lPage, "cmbCity");
                Assert.Equal("Cidade", lCombo.Caption);
                Assert.Equal("NM_CITY", lCombo.DisplayMember);
                Assert.Equal(2, ((DataTable)lCombo.DataSource).Rows.Count);
                Assert.Equal(new[] { "CITY", "CITY" }, lProxy.Queries.Select(q => q.NmObject));
                Assert.Equal(new[] { true, false }, lProxy.Queries.Select(q => q.AddBlankItem));
                Assert.All(lProxy.Queries, q => Assert.Equal("ID_PROJECT=12", q.QueryDTOList.Single().Name + "=" + q.QueryDTOList.Single().Value));
                D.ListBox lCities = Ui.Find<D.ListBox>(lPage, "lstCities");
                Assert.Equal(SelectionMode.MultiExtended, lCities.SelectionMode);
                Assert.Equal(2, ((DataTable)lCities.DataSource).Rows.Count);
            }
        }

        [Fact]
        public void BindListIsPlacedAtItsPositionsOrStackedInOrder()
        {
            Bind lPlaced = NewBind("TextBox", "txtPlaced", "Posicionado");
            lPlaced.ControlLeft = 300;
            lPlaced.ControlTop = 40;
            BindList lBinds = new BindList { NewBind("TextBox", "txtFirst", "Primeiro"), NewBind("TextBox", "txtSecond", "Segundo"), lPlaced };
            Panel lHost = new Panel { Width = 700, Height = 400 };

            new ScaffoldGeneratorWin(new LookupProxy(), lBinds, lHost);

            using (Ui.Show(lHost))
            {
                Control lFirst = Ui.Find<Control>(lHost, "txtFirst").Parent, lSecond = Ui.Find<Control>(lHost, "txtSecond").Parent;
                Control lAt = Ui.Find<Control>(lHost, "txtPlaced").Parent;
                Assert.True(lFirst.Top < lSecond.Top);
                Assert.Equal(new System.Drawing.Point(300, 40), lAt.Location);
            }
            Bind lUnknown = NewBind("Grid", "grdX", "X");
            Assert.Throws<Exception>(() => new ScaffoldGeneratorWin(null, new BindList { lUnknown }, new Panel()));
        }

        [Fact]
        public void MailingStrategyEditorHasOnePageForEachContainerWithAListForEachBind()
        {
            BindContainerList lContainers = new BindContainerList("TabControl")
            {
                new BindContainer { DeCaption = "Campanha;Ativa", NmControl = "tbpActive", BindList = new BindList { NewBind("ListView", "lvwRegion", "Regiões"), NewBind("ListView", "lvwAge", "Idades") } },
                new BindContainer { DeCaption = "Reserva", NmControl = "tbpSpare", BindList = new BindList { NewBind("ListView", "lvwSpare", "Reserva") } }
            };
            Panel lHost = new Panel { Width = 700, Height = 400 };

            new ScaffoldGeneratorMailingStrategyDesktop(lContainers, lHost);

            XtraTabControl lTabs = Assert.IsType<XtraTabControl>(lHost.Controls[0]);
            TabPage[] lPages = lTabs.Controls.Cast<TabPage>().ToArray();
            Assert.Equal(new[] { "Campanha - Ativa", "Reserva" }, lPages.Select(p => p.Text));
            Assert.Equal(new[] { "tbpActive", "tbpSpare" }, lPages.Select(p => p.Name));
            Assert.Equal("Idades", Ui.Find<D.ListViewMailingStrategy>(lPages[0], "lvwAge").Caption);
            Assert.NotEmpty(lPages[1].Controls.Find("lvwSpare", true));
        }
    }
}
