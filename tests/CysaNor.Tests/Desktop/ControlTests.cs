using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CysaNor.Entity.Core;
using CysaNor.UI.Common.Util;
using CysaNor.UI.Desktop;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using RSACryptoUtil;
using Xunit;
using D = CysaNor.UI.Desktop.Controls;
using Application = System.Windows.Forms.Application;

namespace CysaNor.Tests.Desktop
{
    /// <summary>The data-entry controls and the helpers that walk a window's controls.</summary>
    [Collection("Desktop UI")]
    public class ControlTests
    {
        [Fact]
        public void CaptionedTextBoxShowsItsCaptionFiltersTrimsAndColoursFocus()
        {
            D.TextBox lText = new D.TextBox { Caption = "Nome", AvailableCharacters = AvailableCharacters.OnlyCharAndBlank, TrimWithOutDoubleBlank = true };
            System.Windows.Forms.TextBox lOther = new System.Windows.Forms.TextBox();
            int lEntered = 0;
            lText.Enter += (s, e) => lEntered++;
            using (Form lForm = Ui.Show(lOther, lText))
            {
                Label lCaption = Ui.Find<Label>(lText, "lblUserControl");
                Assert.True(lCaption.Visible && lCaption.Height > 0, "caption drawn with no height");
                System.Windows.Forms.TextBox lInner = Ui.Find<System.Windows.Forms.TextBox>(lText, "txtUserControl");
                Assert.True(lInner.Top > lCaption.Top);

                lText.Text = "  ANA2   MARIA ";
                Assert.Equal("  ANA   MARIA ", lText.Text);

                Color lBefore = lInner.BackColor;
                lInner.Focus();
                Application.DoEvents();
                Assert.Equal(lText.FocusColor, lInner.BackColor);
                lOther.Focus();
                Application.DoEvents();
                Assert.Equal(lBefore, lInner.BackColor);
                Assert.Equal("ANA MARIA", lText.Text);
                Assert.Equal(1, lEntered);
            }
        }

        [Theory]
        [InlineData(AvailableCharacters.Everyone, null, "A-1 Ç", "A-1 Ç")]
        [InlineData(AvailableCharacters.OnlyDigits, null, "R$ 12,5a", "125")]
        [InlineData(AvailableCharacters.OnlyChar, null, "AB 1-C", "ABC")]
        [InlineData(AvailableCharacters.OnlyCharAndAccents, null, "SÃO 1 JOÃO", "SÃOJOÃO")]
        [InlineData(AvailableCharacters.OnlyCharAndBlankAndAccents, null, "SÃO 1 JOÃO", "SÃO  JOÃO")]
        [InlineData(AvailableCharacters.Currency, null, "R$ 1.234,5", "1.234,5")]
        [InlineData(AvailableCharacters.EveryoneExceptSpecialChars, null, "RUA #2, AP. 3!", "RUA 2, AP. 3")]
        [InlineData(AvailableCharacters.Custom, "[AEIOU]", "BANANA", "BNN")]
        [InlineData(AvailableCharacters.Nothing, null, "ABC", "")]
        public void CharacterFilterKeepsOnlyTheAvailableCharacters(AvailableCharacters pAvailable, string pExpression, string pTyped, string pExpected)
        {
            D.TextBox lText = new D.TextBox { AvailableCharacters = pAvailable, AvailableCharactersExpression = pExpression };
            lText.Text = pTyped;
            Assert.Equal(pExpected, lText.Text);
            // The combo box refuses a typed key the same rule would remove (Nothing is no rule there).
            if (pAvailable == AvailableCharacters.Nothing)
                return;
            D.ComboBox lCombo = new D.ComboBox { AvailableCharacters = pAvailable, AvailableCharactersExpression = pExpression };
            foreach (char lKey in pTyped)
            {
                KeyPressEventArgs lPress = new KeyPressEventArgs(lKey);
                Ui.Raise(lCombo, "OnKeyPress", lPress);
                Assert.Equal(pExpected.IndexOf(lKey) < 0, lPress.Handled);
            }
        }

        [Theory]
        [InlineData("", "0,00")]
        [InlineData("5", "5,00")]
        [InlineData("1234,5", "1.234,50")]
        [InlineData("1234567", "1.234.567,00")]
        [InlineData("1.234,56", "1.234,56")]
        [InlineData(",5", "0,50")]
        public void MaskedTextBoxFormatsCurrency(string pValue, string pExpected)
        {
            InCulture("pt-BR", () =>
            {
                D.MaskedTextBox lMasked = new D.MaskedTextBox { AvailableCharacters = AvailableCharacters.Currency };
                lMasked.Text = pValue;
                Assert.Equal(pExpected, lMasked.Text);
            });
        }

        [Fact]
        public void MaskedTextBoxCurrencyTypingEntersDigitsFromTheRight()
        {
            InCulture("pt-BR", () =>
            {
                D.MaskedTextBox lMasked = new D.MaskedTextBox { AvailableCharacters = AvailableCharacters.Currency };
                using (Ui.Show(lMasked))
                {
                    lMasked.Text = "12,34";
                    System.Windows.Forms.MaskedTextBox lInner = Ui.Find<System.Windows.Forms.MaskedTextBox>(lMasked, "mskUserControl");
                    lInner.SelectionStart = lInner.Text.Length;
                    KeyPressEventArgs lKey = new KeyPressEventArgs('5');
                    Ui.Raise(lInner, "OnKeyPress", lKey);
                    Assert.True(lKey.Handled);
                    Assert.Equal("123,45", lMasked.Text);
                    Ui.Raise(lInner, "OnKeyPress", new KeyPressEventArgs('X'));
                    Assert.Equal("123,45", lMasked.Text);

                    // A digit typed over a selection replaces that selection only.
                    lMasked.Text = "22,22";
                    lInner.Select(0, 1);
                    Ui.Raise(lInner, "OnKeyPress", new KeyPressEventArgs('1'));
                    Assert.Equal("12,22", lMasked.Text);
                }
            });
        }

        [Theory]
        [InlineData("00/00/0000", AvailableCharacters.OnlyValidDate, "31/12/2020", "31/12/2020")]
        [InlineData("00/00/0000", AvailableCharacters.OnlyValidDate, "31/02/2020", "")]
        [InlineData("00/00/0000", AvailableCharacters.OnlyValidDate, "1212", "")]
        [InlineData("00:00", AvailableCharacters.OnlyValidHour, "23:59", "23:59")]
        [InlineData("00:00", AvailableCharacters.OnlyValidHour, "25:10", "")]
        [InlineData(@"000\.000\.000-00", AvailableCharacters.CPF, "12345678901", "12345678901")]
        [InlineData("0000 0000 0000 0000", AvailableCharacters.CreditCard, "4111111111111111", "4111111111111111")]
        [InlineData("(00) 0000-0000", AvailableCharacters.OnlyDigits, "", "")]
        public void MaskedTextBoxChecksDatesAndHoursWhenLeftAndStripsItsMask(string pMask, AvailableCharacters pAvailable, string pTyped, string pExpected)
        {
            InCulture("pt-BR", () =>
            {
                D.MaskedTextBox lMasked = new D.MaskedTextBox { Mask = pMask, AvailableCharacters = pAvailable };
                System.Windows.Forms.TextBox lOther = new System.Windows.Forms.TextBox();
                using (Ui.Show(lMasked, lOther))
                {
                    System.Windows.Forms.MaskedTextBox lInner = Ui.Find<System.Windows.Forms.MaskedTextBox>(lMasked, "mskUserControl");
                    lInner.Focus();
                    Application.DoEvents();
                    lInner.Text = pTyped;
                    lOther.Focus();
                    Application.DoEvents();
                    Assert.Equal(pExpected, lMasked.Text);
                }
            });
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void TextIsEncryptedThroughRSACryptoHelperWhenAsked(bool pMasked)
        {
            D.UserCustomControlBase lControl = pMasked
                ? (D.UserCustomControlBase)new D.MaskedTextBox { NmCryptoEngine = "RSACryptoHelper", AvailableCharacters = AvailableCharacters.Everyone }
                : new D.TextBox { NmCryptoEngine = "RSACryptoHelper" };
            lControl.Text = RSACryptoHelper.Encrypt("USUARIO1");
            Assert.Equal("USUARIO1", Ui.Find<TextBoxBase>(lControl, pMasked ? "mskUserControl" : "txtUserControl").Text);
            Assert.Equal("USUARIO1", RSACryptoHelper.Decrypt(lControl.Text));

            if (pMasked)
                ((D.MaskedTextBox)lControl).NmCryptoEngine = "ROT13";
            else
                ((D.TextBox)lControl).NmCryptoEngine = "ROT13";
            Assert.Throws<Exception>(() => lControl.Text);
        }

        [Fact]
        public void ListBoxUseCheckboxGatesTheListAndGivesSelectedValuesAsInList()
        {
            D.ListBox lList = new D.ListBox { MustShowCheckBoxFilter = true, DisplayMember = "NM_CITY", ValueMember = "ID_CITY" };
            lList.DataSource = Ui.Table(new[] { "ID_CITY", "NM_CITY" }, new object[] { 1, "RECIFE" }, new object[] { 2, "NATAL" }, new object[] { 3, "OLINDA" });
            using (Ui.Show(lList))
            {
                System.Windows.Forms.ListBox lInner = Ui.Find<System.Windows.Forms.ListBox>(lList, "lstUserControl");
                lInner.SetSelected(0, true);
                lInner.SetSelected(1, true);
                Assert.False(lInner.Enabled);
                Assert.Equal("", lList.SelectedValues);
                Assert.Equal(-1, lList.SelectedValue);

                Ui.Find<D.CheckBox>(lList, "checkBox1").Checked = true;
                Assert.True(lInner.Enabled);
                Assert.Equal("(1,2)", lList.SelectedValues);
                Assert.Equal("1,2", lList.SelectedTexts);
            }
        }

        [Fact]
        public void ListViewFillsFromATableChecksAllAndSortsByColumn()
        {
            D.ListView lView = new D.ListView { Width = 400 };
            lView.Columns.Add(new ColumnHeader { Text = "Código", Tag = "CODE" });
            lView.Columns.Add(new ColumnHeader { Text = "Nome", Tag = "NAME" });
            lView.Columns.Add(new ColumnHeader { Text = "Ativo", Tag = "IS_ACTIVE" });
            lView.DataSource = Ui.Table(new[] { "CODE", "NAME", "IS_ACTIVE", "HIDDEN" },
                new object[] { "10", "B", true, "x" }, new object[] { "9", "A", false, "y" });
            using (Ui.Show(lView))
            {
                System.Windows.Forms.ListView lInner = Ui.Find<System.Windows.Forms.ListView>(lView, "lvwUserControl");
                Assert.Equal(new[] { "10", "B", "Sim" }, lInner.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Equal("Não", lInner.Items[1].SubItems[2].Text);

                System.Windows.Forms.CheckBox lAll = Ui.Find<System.Windows.Forms.CheckBox>(lView, "chkCheck");
                lAll.Checked = false;
                Assert.Equal("", lView.CheckedValues);
                lAll.Checked = true;
                Assert.Equal("(10,9)", lView.CheckedValues);

                Ui.Raise(lInner, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "9", "10" }, lInner.Items.Cast<ListViewItem>().Select(i => i.Text));
                Ui.Raise(lInner, "OnColumnClick", new ColumnClickEventArgs(0));
                Assert.Equal(new[] { "10", "9" }, lInner.Items.Cast<ListViewItem>().Select(i => i.Text));

                int lChanged = 0;
                lView.SelectedIndexChanged += (s, e) => lChanged++;
                lInner.Items[1].Selected = true;
                Assert.Equal("(9)", lView.SelectedValues);
                Assert.True(lChanged > 0);
            }

            // ListViewUtil fills from a list of objects, an unset property as an empty cell.
            System.Windows.Forms.ListView lPlain = new System.Windows.Forms.ListView();
            new CysaNor.Util.ListViewUtil().DataBind(new System.Collections.Generic.List<object> { new { Code = "1", Name = (string)null } }, lPlain, null);
            Assert.Equal(new[] { "1", "" }, lPlain.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
        }

        [Fact]
        public void MailingStrategyListShowsTotalsAndCheckedAndUncheckedKeys()
        {
            D.ListViewMailingStrategy lView = new D.ListViewMailingStrategy { Caption = "Estratégias", Width = 400 };
            lView.DataSource = Ui.Table(new[] { "ID", "NM", "CITY__TD", "IS_CHECKED", "QT_RECORDS", "QT_BLOCKEDS" },
                new object[] { "3", "Ativos", "RECIFE", true, 10, 2 }, new object[] { "7", "Inativos", "NATAL", false, 5, 0 });
            using (Ui.Show(lView))
            {
                System.Windows.Forms.ListView lInner = Ui.Find<System.Windows.Forms.ListView>(lView, "lvwUserControl");
                Assert.Equal(new[] { "NM", "CITY" }, lInner.Columns.Cast<ColumnHeader>().Select(c => c.Text));
                Assert.Equal(new[] { "Ativos", "RECIFE" }, lInner.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
                Assert.Contains(" - Total: 15 - Bloqueados: 2", lView.Controls.Cast<Control>().SelectMany(AllTexts));
                Assert.Equal("(3)", lView.CheckedValues);
                Assert.Equal("(7)", lView.UnCheckedValues);
            }
        }

        [Fact]
        public void ChoiceLabelTabAndDrawingControlsShowAndForwardTheirEvents()
        {
            D.CheckBox lCheck = new D.CheckBox { Text = "Ativo" };
            D.RadioButton lRadio = new D.RadioButton { Text = "Sim" };
            D.Label lLabel = new D.Label { Text = "Rótulo" };
            D.TabControl lTabs = new D.TabControl();
            lTabs.TabPages.Add("Um");
            lTabs.TabPages.Add("Dois");
            object lCheckSender = null, lRadioSender = null;
            lCheck.CheckedChanged += (s, e) => lCheckSender = s;
            lRadio.CheckedChanged += (s, e) => lRadioSender = s;
            using (Ui.Show(lCheck, lRadio, lLabel, lTabs))
            {
                lCheck.Checked = true;
                lRadio.Checked = true;
                Assert.Same(lCheck, lCheckSender);
                Assert.Same(lRadio, lRadioSender);
                Assert.Equal("Rótulo", Ui.Find<Label>(lLabel, "lblUserControl").Text);
                lTabs.SelectedIndex = 1;
                Assert.Equal("Dois", lTabs.SelectedTab.Text);
            }

            Bitmap lImage = new Bitmap(4, 4);
            using (Graphics lDraw = Graphics.FromImage(lImage))
                lDraw.Clear(Color.Red);
            D.BrivalorDrawing lDrawing = new D.BrivalorDrawing { Imagem = lImage, Caption = "WWW", Font = new Font("Verdana", 12), FontColor = Color.Blue, Size = new Size(60, 30) };
            using (Bitmap lSurface = new Bitmap(60, 30))
            using (Graphics lGraphics = Graphics.FromImage(lSurface))
            {
                lGraphics.Clear(Color.White);
                Ui.Raise(lDrawing, "OnPaint", new PaintEventArgs(lGraphics, new Rectangle(0, 0, 60, 30)));
                Assert.Equal(Color.Red.ToArgb(), lSurface.GetPixel(1, 1).ToArgb());
                bool lHasText = false;
                for (int x = 0; x < 60; x++)
                    for (int y = 5; y < 30; y++)
                        lHasText |= lSurface.GetPixel(x, y).B > 150 && lSurface.GetPixel(x, y).R < 100;
                Assert.True(lHasText, "caption not drawn");
            }
        }

        [Theory]
        [InlineData(false, "")]
        [InlineData(true, "1")]
        [InlineData(true, "1,3,8")]
        [InlineData(false, "8")]
        public void BindForDataBindCarriesTheBindAndTheActiveValidatorSlots(bool pRequired, string pExpected)
        {
            D.TextBox lText = new D.TextBox { NmControl = "txtAge", NmProperty = "Age", DeCaption = "Idade", IsRequired = pRequired, DeMessageRequired = "Obrigatório" };
            if (pExpected.Contains("3"))
            {
                lText.IsActiveV2 = true;
                lText.IdValidatorTypeV2 = IdValidatorType.VALIDATE_ONLY_DIGIT;
                lText.DeMessageV2 = "Só dígitos";
            }
            if (pExpected.Contains("8"))
            {
                lText.IsActiveV4 = true;
                lText.IdValidatorTypeV4 = IdValidatorType.VALIDATE_RANGE;
                lText.VlMinV4 = 18;
                lText.VlMaxV4 = 65;
            }
            lText.IdValidatorTypeV5 = IdValidatorType.VALIDATE_CPF;

            Bind lBind = lText.BindForDataBind;

            Assert.Equal("txtAge", lBind.NmControl);
            Assert.Equal("Age", lBind.NmProperty);
            Assert.Equal("Idade", lBind.DeCaption);
            Assert.Equal(pExpected, string.Join(",", lBind.ValidatorList.Select(v => v.ValidatorType.IdValidatorType)));
            Assert.All(lBind.ValidatorList, v => Assert.Same(lBind, v.Bind));
            Assert.All(lBind.ValidatorList, v => Assert.True(v.IsActive));
            if (pRequired)
                Assert.Equal("Obrigatório", lBind.ValidatorList[0].Message.DeMessageToDisplay);
            if (pExpected.Contains("8"))
                Assert.Equal(new[] { 18, 65 }, new[] { lBind.ValidatorList.Last().VlMin, lBind.ValidatorList.Last().VlMax });
        }

        [Fact]
        public void UIHelperClearsEnablesLocksAndSetsPropertiesByPathAcrossNestedPanels()
        {
            Panel lPanel = new Panel { Size = new Size(600, 400) };
            Panel lNested = new Panel { Top = 100, Size = new Size(500, 200) };
            D.TextBox lName = new D.TextBox { Name = "txtName", Text = "ANA" };
            D.TextBox lKept = new D.TextBox { Name = "txtKept", Text = "X", PreventChangeEnableOnRecursiveMode = true, Top = 40 };
            D.CheckBox lActive = new D.CheckBox { Name = "chkActive", Checked = true, Top = 80 };
            D.ComboBox lCity = new D.ComboBox { Name = "cmbCity" };
            UIHelper.BindComboBox(lCity, Ui.Table(new[] { "ID_CITY", "NM_CITY" }, new object[] { 1, "RECIFE" }, new object[] { 2, "NATAL" }, new object[] { 3, "SALVADOR" }), "ID_CITY", "NM_CITY");
            lPanel.Controls.Add(lName);
            lPanel.Controls.Add(lKept);
            lNested.Controls.Add(lActive);
            lNested.Controls.Add(lCity);
            lPanel.Controls.Add(lNested);
            using (Ui.Show(lPanel))
            {
                lCity.SelectedIndex = 2;
                UIHelper.ClearControls(lPanel);
                Assert.Equal("", lName.Text);
                Assert.False(lActive.Checked);
                Assert.Equal(-1, lCity.SelectedIndex);
                // The combo's own clearing paths leave nothing selected either (Mono re-selects the first item otherwise).
                foreach (Action<D.ComboBox> lClear in new Action<D.ComboBox>[] { c => c.SelectedValue = null, c => c.SelectedValue = 99, c => c.Text = "" })
                {
                    lCity.SelectedIndex = 2;
                    lClear(lCity);
                    Assert.Equal(-1, lCity.SelectedIndex);
                }

                UIHelper.EnableControls(lPanel, false);
                Assert.False(lName.Enabled);
                Assert.True(lKept.Enabled);
                Assert.False(lCity.Enabled);

                UIHelper.ReadOnlyControls(lPanel, true);
                Assert.True(lName.ReadOnly);
                Assert.True(lName.MustBlockEditData);

                UIHelper.SetPropertyValue(lPanel, "txtName.Caption", "Nome completo");
                Assert.Equal("Nome completo", UIHelper.GetPropertyValueFromControl(lPanel, "txtName.Caption"));
                Assert.Equal(new[] { "txtName", "txtKept", "chkActive", "cmbCity" }.OrderBy(n => n), UIHelper.GetUserCustomControlBase(lPanel).OrderBy(n => n));
                Assert.Throws<Exception>(() => UIHelper.SetPropertyValue(lPanel, "txtMissing.Text", "x"));
                Assert.Throws<Exception>(() => UIHelper.GetControl(lPanel, "txtMissing"));
            }
        }

        [Fact]
        public void GridShowsOnlyTheDisplayColumnsAndGivesTheSelectedRow()
        {
            GridControl lGrid = new GridControl { Size = new Size(400, 200) };
            GridView lView = (GridView)lGrid.MainView;
            lView.UpdateGridColumnsByDataSource(Ui.Table(new[] { "ID_CLIENT", "NAME__TD", "CITY__TD" },
                new object[] { 41, "ANA", "RECIFE" }, new object[] { 42, "BIA", "NATAL" }));
            using (Ui.Show(lGrid))
            {
                Assert.Equal(new[] { "NAME", "CITY" }, lView.Columns.Select(c => c.Caption));
                Assert.Equal(41, GridHelper.GetIntegerFirstColumnSelectedRow(lView));
                Assert.Equal("ANA", ((DataRowView)GridHelper.GetSelectedRow(lView))["NAME__TD"]);
                lView.UpdateGridColumnsByDataSource(null);
                Assert.Empty(lView.Columns);
                Assert.Equal(-1, GridHelper.GetIntegerFirstColumnSelectedRow(lView));
            }
        }

        private static System.Collections.Generic.IEnumerable<string> AllTexts(Control pControl)
        {
            return new[] { pControl.Text }.Concat(pControl.Controls.Cast<Control>().SelectMany(AllTexts));
        }

        /// <summary>Runs a check under a culture (the format and the UI culture), then puts both back.</summary>
        private static void InCulture(string pName, System.Action pCheck)
        {
            CultureInfo lCulture = Thread.CurrentThread.CurrentCulture, lUICulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(pName);
            try
            {
                pCheck();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = lCulture;
                Thread.CurrentThread.CurrentUICulture = lUICulture;
            }
        }
    }
}
