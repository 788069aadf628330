/*
 * Wraps an inner masked text box with a caption label above it and forwards most of its properties
 * to one of the two child controls. Reading Text strips mask characters according to
 * AvailableCharacters and, when NmCryptoEngine is set, passes the result through
 * RSACryptoHelper.Encrypt. Writing Text decrypts the value first, then formats it. Events from the
 * inner box are raised again as this control's own events, stored in the Events list under private
 * key objects. In Currency mode, the KeyDown, KeyPress, LostFocus and Click handlers take over
 * editing: they rebuild the string, reformat it with UIUtil.FormatCurrency and put the caret back.
 * Date and hour modes clear the text when the value is invalid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using CysaNor.UI.Desktop;
using CysaNor.UI.Desktop.Controls;
using CysaNor.UI.Common.Util;
using DevExpress.Utils;
using RSACryptoUtil;
using CysaNor.UI.Common.Interfaces;

namespace CysaNor.UI.Desktop.Controls
{
    public partial class MaskedTextBox : UserCustomControlBase, ITextBox
    {
        /// <summary>
        /// Captured in mskUserControl_Enter and written back in mskUserControl_Leave, but only when
        /// ChangeColorOnFocus is on and the box is not read-only.
        /// </summary>
        private Color savedBackColor;
        /// <summary>
        /// Stays null until the ToolTip property is assigned, so the ToolTipText setter checks it
        /// for null before using it.
        /// </summary>
        private ToolTipController toolTip;
        /// <summary>
        /// Decides how the Text getter strips characters, how the setter formats values, whether
        /// the Currency key handling runs, and which ValidatingType the inner box gets.
        /// </summary>
        private AvailableCharacters availableCharacters;
        /// <summary>
        /// Starts empty, so assigning the ToolTip controller applies no text until some non-blank
        /// text has been given.
        /// </summary>
        private string toolTipText = "";

        /// <summary>
        /// InitializeComponent creates the label and the inner box, wires every inner-box handler
        /// in this class, and turns ChangeColorOnFocus on with a pale focus colour.
        /// </summary>
        public MaskedTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When true, mskUserControl_KeyDown moves focus to the caption label for any key pressed
        /// with Alt, Control or Shift, and returns before subscribers to KeyDown are told.
        /// </summary>
        public bool MustSuppressSpecialKeys { get; set; }

        /// <summary>
        /// When true, each text change that makes the inner text as long as the Mask string sends a
        /// Tab key press.
        /// </summary>
        public bool MustTabMaxLength { get; set; }

        [Description("Se é negrito.")]
        [Category("BRIVALOR")]
        public bool Bold
        {
            get { return this.lblUserControl.Font.Bold; }
            // A Font cannot be changed in place, so a new one is built from the current label font
            // and keeps its underline state. Only the caption changes; the input font is
            // untouched.
            set
            {
                if (value)
                {
                    if (this.lblUserControl.Font.Underline)
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Bold | FontStyle.Underline);
                    else
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Bold);
                }
                else
                {
                    if (this.lblUserControl.Font.Underline)
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Underline);
                    else
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Regular);
                }
            }
        }

        [Description("Se é sublinhado.")]
        [Category("BRIVALOR")]
        public bool Underline
        {
            get { return this.lblUserControl.Font.Underline; }
            // Mirrors Bold: the label font is rebuilt and the existing bold state is kept.
            set
            {
                if (value)
                {
                    if (this.lblUserControl.Font.Bold)
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Bold | FontStyle.Underline);
                    else
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Underline);
                }
                else
                {
                    if (this.lblUserControl.Font.Bold)
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Bold);
                    else
                        this.lblUserControl.Font = new Font(this.lblUserControl.Font, FontStyle.Regular);
                }
            }
        }

        [Description("Se é readonly.")]
        [Category("BRIVALOR")]
        public bool ReadOnly
        {
            // Changing the inner ReadOnly raises its ReadOnlyChanged event, and
            // mskUserControl_ReadOnlyChanged then repaints the background.
            set { this.mskUserControl.ReadOnly = value; }
            get { return this.mskUserControl.ReadOnly; }
        }

        [Description("Tipo de conjunto de caracteres válidos.")]
        [Category("BRIVALOR")]
        public AvailableCharacters AvailableCharacters
        {
            get { return this.availableCharacters; }
            set
            {
                this.availableCharacters = value;

                // The chosen mode also sets the inner box's ValidatingType, which
                // mskUserControl_Validating checks before it does anything.
                switch (value)
                {
                    // Both modes use DateTime, so an hour-only entry is also checked by parsing it
                    // as a DateTime.
                    case AvailableCharacters.OnlyValidDate:
                    case AvailableCharacters.OnlyValidHour:
                        this.mskUserControl.ValidatingType = typeof(System.DateTime);
                        break;
                    // Every other mode clears ValidatingType, so mskUserControl_Validating returns
                    // early and invalid input is never cleared.
                    default:
                        this.mskUserControl.ValidatingType = null;
                        break;
                }
            }
        }

        /// <summary>
        /// Passed to UIUtil.ExcludeInvalidCharacters together with AvailableCharacters on every
        /// inner text change.
        /// </summary>
        [Description("Expressão regular para os caracteres válidos."), Category("BRIVALOR")]
        public string AvailableCharactersExpression { get; set; }


        /// <summary>
        /// When non-empty, the Text getter encrypts and the setter decrypts. Only "RSACryptoHelper"
        /// is accepted; any other non-empty value throws on every Text read or write.
        /// </summary>
        [Description("Fulano: indica se faz alguma cripto."), Category("BRIVALOR")]
        public string NmCryptoEngine { get; set; }

        [Category("BRIVALOR"), Description("Se possui máscara de senha.")]
        public bool UseSystemPasswordChar { get { return this.mskUserControl.UseSystemPasswordChar; } set { this.mskUserControl.UseSystemPasswordChar = value; } }

        [Localizable(true)]
        [Category("BRIVALOR"), Description("Caption do componente.")]
        public string Caption
        {
            get { return this.lblUserControl.Text; }
            set { this.lblUserControl.Text = value; }
        }

        [Category("BRIVALOR"), Description("Fonte do caption do componente.")]
        public Font FontCaption
        {
            // Bold and Underline read their state from this font, so assigning a new one changes
            // what they report.
            get { return this.lblUserControl.Font; }
            set { this.lblUserControl.Font = value; }
        }

        [Category("BRIVALOR"), Description("Fonte do text do componente.")]
        public Font FontText
        {
            get { return this.mskUserControl.Font; }
            set { this.mskUserControl.Font = value; }
        }

        [Category("BRIVALOR"), Description("Cor da fonte do caption do componente.")]
        public Color FontCaptionColor
        {
            get { return this.lblUserControl.ForeColor; }
            set { this.lblUserControl.ForeColor = value; }
        }

        [Category("BRIVALOR"), Description("Número máximo de caracteres permitido.")]
        public int MaxLength
        {
            get { return this.mskUserControl.MaxLength; }
            set { this.mskUserControl.MaxLength = value; }
        }

        /// <summary>
        /// MustTabMaxLength compares the text length with the length of this mask string.
        /// </summary>
        [Category("BRIVALOR"), Description("Máscara do TextBox.")]
        public string Mask
        {
            get { return this.mskUserControl.Mask; }
            set { this.mskUserControl.Mask = value; }
        }

        [Category("BRIVALOR"), Description("TextMaskFormat do TextBox."), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public MaskFormat TextMaskFormat
        {
            // Decides whether literals and prompt characters appear in the inner Text that the
            // Text getter then processes.
            get { return this.mskUserControl.TextMaskFormat; }
            set { this.mskUserControl.TextMaskFormat = value; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR"), Description("Culture do TextBox.")]
        public CultureInfo Culture
        {
            // Also used by mskUserControl_Validating to parse date and hour input.
            get { return this.mskUserControl.Culture; }
            set { this.mskUserControl.Culture = value; }
        }

        [Category("BRIVALOR"), Description("Alinhamento horizontal do TextBox.")]
        public HorizontalAlignment TextAlign
        {
            get { return this.mskUserControl.TextAlign; }
            set { this.mskUserControl.TextAlign = value; }
        }

        [Category("BRIVALOR"), Description("Texto do TextBox. Se não estiver preenchido e somente com a máscara, retorna '' return HasDigits(this.mskUserControl.Text) ? this.mskUserControl.Text : '' "), Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]

        public override string Text
        {
            get
            {

                // In the encrypted branch the mask characters are stripped exactly as in the plain
                // branch, and the result is then encrypted.
                if (!string.IsNullOrEmpty(this.NmCryptoEngine))
                {
                    string sColumnNoCrypto_DG = "";
                    switch (this.availableCharacters)
                    {
                        case AvailableCharacters.CPF:
                            // The mask punctuation and unfilled prompts are removed. For example,
                            // "123.456.789-00" gives "12345678900", and a half-filled
                            // "123.456.___-__" gives "123456".
                            sColumnNoCrypto_DG = this.mskUserControl.Text.Replace(".", "").Replace("-", "").Replace("_", "").Replace("/", "");
                            break;
                        case AvailableCharacters.CreditCard:
                            // Spaces and prompts are removed. For example, "1234 5678 ____ ____"
                            // gives "12345678".
                            sColumnNoCrypto_DG = this.mskUserControl.Text.Replace(" ", "").Replace("_", "");
                            break;
                        case AvailableCharacters.Everyone:
                        case AvailableCharacters.EveryoneExceptSpecialChars:
                            // These modes return the inner text unchanged, with any literals and
                            // prompts still in it.
                            sColumnNoCrypto_DG = this.mskUserControl.Text;
                            break;
                        default:
                            // All other modes return the inner text only when UIUtil.HasDigits
                            // accepts it, and otherwise return an empty string.
                            sColumnNoCrypto_DG = (UIUtil.HasDigits(this.mskUserControl.Text) ? this.mskUserControl.Text : "");
                            break;
                    }
                    switch (this.NmCryptoEngine)
                    {
                        case "RSACryptoHelper":
                            return RSACryptoHelper.Encrypt(sColumnNoCrypto_DG);

                        default:
                            // The message names the control and the unknown engine, so a misspelt
                            // NmCryptoEngine fails on the first read.
                            throw new Exception("NmCryptoEngine: " + this.Name + " - " + this.NmCryptoEngine);;
                    }
                }
                else
                {
                    // The plain branch applies the same per-mode rules as the encrypted branch,
                    // without encryption.
                    switch (this.availableCharacters)
                    {
                        case AvailableCharacters.CPF:
                            return this.mskUserControl.Text.Replace(".", "").Replace("-", "").Replace("_", "").Replace("/", "");
                        case AvailableCharacters.CreditCard:
                            return this.mskUserControl.Text.Replace(" ", "").Replace("_", "");
                        case AvailableCharacters.Everyone:
                        case AvailableCharacters.EveryoneExceptSpecialChars:
                            return this.mskUserControl.Text;
                        default:
                            return (UIUtil.HasDigits(this.mskUserControl.Text) ? this.mskUserControl.Text : "");
                    }

                }
            }
            set
            {
                // The setter mirrors the getter. With an engine set, callers pass ciphertext,
                // which is decrypted before any formatting.
                if (!string.IsNullOrEmpty(this.NmCryptoEngine))
                {
                    switch (this.NmCryptoEngine)
                    {
                        case "RSACryptoHelper":
                            value = RSACryptoHelper.Decrypt(value);
                            break;

                        default:
                            throw new Exception("NmCryptoEngine: " + this.Name + " - " + this.NmCryptoEngine);;
                    }
                }

                // Assigning the inner Text raises mskUserControl_TextChanged, which filters the
                // characters and raises this control's TextChanged.
                if (this.availableCharacters == AvailableCharacters.Currency)
                    this.mskUserControl.Text = UIUtil.FormatCurrency(value);
                else if (this.availableCharacters == AvailableCharacters.OnlyValidDate)
                    this.mskUserControl.Text = UIUtil.FormatDate(value, this.mskUserControl.Mask);
                else
                    this.mskUserControl.Text = value;
            }
        }

        [Category("BRIVALOR"), Description("Menu de contexto associado com o Controle.")]
        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                return this.mskUserControl.ContextMenuStrip;
            }
            // The same menu is set on both children, so right-clicking the caption opens it too.
            set
            {
                this.mskUserControl.ContextMenuStrip = value;
                this.lblUserControl.ContextMenuStrip = value;
            }
        }

        [Category("BRIVALOR"), Description("Tooltip associado com o Controle.")]
        public ToolTipController ToolTip
        {
            get
            {
                return this.toolTip;
            }
            // ToolTip and ToolTipText can be set in either order. Whichever is set second applies
            // the text to both child controls.
            set
            {
                this.toolTip = value;

                if (this.toolTipText.Trim() != "")
                {
                    this.toolTip.SetToolTip(this.mskUserControl, this.toolTipText);
                    this.toolTip.SetToolTip(this.lblUserControl, this.toolTipText);
                }
            }
        }

        [Category("BRIVALOR"), Description("Texto do Tooltip.")]
        public string ToolTipText
        {
            get
            {
                return this.toolTipText;
            }
            set
            {
                // When a controller is present, the text is applied even if it is empty.
                this.toolTipText = value;

                if (this.toolTip != null)
                {
                    this.toolTip.SetToolTip(this.mskUserControl, this.toolTipText);
                    this.toolTip.SetToolTip(this.lblUserControl, this.toolTipText);
                }
            }
        }

        /// <summary>
        /// Each event has its own key object. Handlers are kept in the Events list under that key,
        /// and only the matching On method raises them.
        /// </summary>
        private static readonly object EventTextChanged = new object();
        [Category("BrivalorCRM")]
        [Browsable(true)]
        [Description("Evento disparado quando há alteração no conteúdo.")]
        public event EventHandler TextChanged
        {
            add { Events.AddHandler(EventTextChanged, value); }
            remove { Events.RemoveHandler(EventTextChanged, value); }
        }

        /// <summary>
        /// Does not call the base method. It only invokes the handlers stored under
        /// EventTextChanged and is called from mskUserControl_TextChanged.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            // Recupera o EventHandler  
            EventHandler eventHandler = (EventHandler)Events[EventTextChanged];

            // Caso EventTextChanged não seja null  
            // dispara o evento através do Invoke()  
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Filters the inner text, moves the caret to the end, raises TextChanged, and may send a
        /// Tab. Reassigning the text resets the caret, so the caret always ends up at the end, even
        /// after typing in the middle.
        /// </summary>
        private void mskUserControl_TextChanged(object sender, EventArgs e)
        {
            ((TextBoxBase)sender).Text = UIUtil.ExcludeInvalidCharacters(((TextBoxBase)sender).Text, this.AvailableCharacters, this.AvailableCharactersExpression);
            ((TextBoxBase)sender).SelectionStart = ((TextBoxBase)sender).Text.Length;
            // Raised after filtering, so subscribers see the cleaned text.
            this.OnTextChanged(EventArgs.Empty);
            // For example, with mask "000-000" (7 characters) and literals and prompts included,
            // typing the sixth digit makes the Text length 7 and sends Tab. If TextMaskFormat
            // leaves characters out, the lengths may never match.
            if (MustTabMaxLength)
                if (this.mskUserControl.Mask.Length == this.mskUserControl.Text.Length)
                    System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        private static readonly object EventEnter = new object();
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se entra no MaskedTextBox.")]
        public event EventHandler Enter
        {
            add { Events.AddHandler(EventEnter, value); }
            remove { Events.RemoveHandler(EventEnter, value); }
        }

        /// <summary>
        /// Like OnLeave, not an override: raised only from mskUserControl_Enter.
        /// </summary>
        protected new void OnEnter(EventArgs e)
        {
            // Recupera o EventHandler  
            EventHandler eventHandler = (EventHandler)Events[EventEnter];

            // Caso EventEnter não seja null  
            // dispara o evento através do Invoke()  
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Raises Enter first. It then applies the focus colour and, unless the mask is complete,
        /// full and non-blank, moves the caret to the start.
        /// </summary>
        private void mskUserControl_Enter(object sender, EventArgs e)
        {
            this.OnEnter(EventArgs.Empty);
            if (this.ChangeColorOnFocus && !this.mskUserControl.ReadOnly)
            {
                // The colour is saved here so that mskUserControl_Leave can restore the exact
                // previous background.
                this.savedBackColor = this.mskUserControl.BackColor;
                this.mskUserControl.BackColor = this.FocusColor;
            }

            if (!this.mskUserControl.MaskCompleted || !this.mskUserControl.MaskFull || this.mskUserControl.Text.Trim() == "")
            {
                //Posiciona o cursor, mas somente depois que o evento Enter terminar de ser processado. 
                //O uso do UIUtil.SelectAllText(this.mskUserControl) não funciona porque o Select está vindo 
                //depois deste evento ter terminado de processar
                MethodInvoker methodInvoker = delegate()
                    {
                        // A zero-length selection at position 0 puts the caret at the first mask
                        // position with nothing selected.
                        this.mskUserControl.Select(0, 0);
                    };

                this.BeginInvoke(methodInvoker);
            }
        }

        private static readonly object EventLeave = new object();
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se entra no TextBox.")]
        public event EventHandler Leave
        {
            add { Events.AddHandler(EventLeave, value); }
            remove { Events.RemoveHandler(EventLeave, value); }
        }

        /// <summary>
        /// Raised only from mskUserControl_Leave, so it follows the inner box losing focus.
        /// </summary>
        protected void OnLeave(EventArgs e)
        {
            // Recupera o EventHandler  
            EventHandler eventHandler = (EventHandler)Events[EventLeave];

            // Caso EventLeave não seja null  
            // dispara o evento através do Invoke()  
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// Restores the colour saved on Enter, under the same ChangeColorOnFocus and ReadOnly
        /// condition.
        /// </summary>
        private void mskUserControl_Leave(object sender, EventArgs e)
        {
            this.OnLeave(EventArgs.Empty);
            if (this.ChangeColorOnFocus && !this.mskUserControl.ReadOnly)
                this.mskUserControl.BackColor = this.savedBackColor;
        }

        private static readonly object EventKeyPress = new object();
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se pressiona um botão.")]
        public new event KeyPressEventHandler KeyPress
        {
            add { Events.AddHandler(EventKeyPress, value); }
            remove { Events.RemoveHandler(EventKeyPress, value); }
        }

        /// <summary>
        /// Does not call the base method. Subscribers get the same event args, but in Currency mode
        /// the handler sets Handled to true after they run, whatever they decided.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Recupera o EventHandler  
            KeyPressEventHandler eventHandler = (KeyPressEventHandler)Events[EventKeyPress];

            // Caso EventKeyPress não seja null  
            // dispara o evento através do Invoke()  
            if (eventHandler != null)
                eventHandler(this, e);

        }

        private static readonly object EventKeyDown = new object();
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se pressiona um botão.")]
        public new event KeyEventHandler KeyDown
        {
            add { Events.AddHandler(EventKeyDown, value); }
            remove { Events.RemoveHandler(EventKeyDown, value); }
        }

        /// <summary>
        /// Invoked from mskUserControl_KeyDown only after the MustSuppressSpecialKeys check has
        /// passed.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // Recupera o EventHandler  
            KeyEventHandler eventHandler = (KeyEventHandler)Events[EventKeyDown];

            // Caso EventKeyDown não seja null  
            // dispara o evento através do Invoke()  
            if (eventHandler != null)
                eventHandler(this, e);
        }

        private static readonly object EventKeyUp = new object();
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se pressiona um botão.")]
        public new event KeyEventHandler KeyUp
        {
            add { Events.AddHandler(EventKeyUp, value); }
            remove { Events.RemoveHandler(EventKeyUp, value); }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Recupera o EventHandler  
            KeyEventHandler eventHandler = (KeyEventHandler)Events[EventKeyUp];

            // Caso EventKeyUp não seja null  
            // dispara o evento através do Invoke()  
            if (eventHandler != null)
                eventHandler(this, e);
        }

        /// <summary>
        /// The modifier check, the KeyDown event, then the Currency forward-delete handling run in
        /// that order.
        /// </summary>
        private void mskUserControl_KeyDown(object sender, KeyEventArgs e)
        {
            // Any Alt, Control or Shift key, including Shift used for capitals, is swallowed here
            // while the flag is set.
            if (this.MustSuppressSpecialKeys)
                if (e.Alt || e.Control || e.Shift)
                {
                    this.lblUserControl.Focus();
                    this.ActiveControl = this.lblUserControl;
                    return;
                }

            // Subscribers see Delete before the currency text is rebuilt.
            this.OnKeyDown(e);

            // Saved before Text is reassigned, because the reassignment and the TextChanged
            // handler both move the caret.
            int iSelectionStart = this.mskUserControl.SelectionStart;
            // Only forward Delete with the caret before the end is handled. At the end there is
            // nothing to delete.
            if (this.AvailableCharacters == AvailableCharacters.Currency)
                if (e.KeyCode == Keys.Delete && this.mskUserControl.SelectionStart != this.mskUserControl.Text.Length)
                {
                    string sValue = this.mskUserControl.Text;
                    // With no selection, a decimal or group separator under the caret is kept. For
                    // example, in "1.234,56" with the caret before ",", nothing is removed and the
                    // text is only reformatted.
                    if (this.mskUserControl.SelectionLength == 0)
                    {
                        //se não for campo , ou . - remove
                        if ((sValue.Substring(this.mskUserControl.SelectionStart, 1) != Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator) &&
                             (sValue.Substring(this.mskUserControl.SelectionStart, 1) != Application.CurrentCulture.NumberFormat.CurrencyGroupSeparator))
                        {
                            sValue = sValue.Remove(this.mskUserControl.SelectionStart, 1);
                        }

                    }
                    else
                        sValue = sValue.Remove(this.mskUserControl.SelectionStart, this.mskUserControl.SelectionLength);

                    this.mskUserControl.Text = UIUtil.FormatCurrency(sValue);
                    this.mskUserControl.SelectionStart = iSelectionStart;
                    // Setting Handled stops the inner box from applying Delete a second time.
                    e.Handled = true;
                }
        }

        /// <summary>
        /// Currency input is rebuilt by hand: the new string is made from the old one, reformatted,
        /// and the caret is moved past any separators FormatCurrency added or removed.
        /// </summary>
        private void mskUserControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            this.OnKeyPress(e);

            if (this.AvailableCharacters == AvailableCharacters.Currency)
            {
                Char m_KeyChar = e.KeyChar;
                int iSelectionStart = this.mskUserControl.SelectionStart;
                int iSelectionLength = this.mskUserControl.SelectionLength;
                string sValue = this.mskUserControl.Text;
                // Counts '.' and ',' before the caret so that the final caret position can make up
                // for separators that FormatCurrency adds or removes there.
                int iQtdeEspCharStart = UIUtil.SpecificChars(sValue, 0, iSelectionStart, new Char[] { '.', ',' });
                Boolean bIsDelKey = false;

                // Set before any early return, so the inner box never inserts the key itself.
                // Non-digits other than backspace, and digits typed at full length, are dropped
                // silently.
                e.Handled = true;
                // Character 8 is backspace.
                if (m_KeyChar == (char)8)//delkey            
                    bIsDelKey = true;

                if (Char.IsDigit(m_KeyChar))
                {
                    // The length includes separators. For example, "12.345,67" (9 characters)
                    // takes one more digit, while "123.456,78" (10 characters) takes none.
                    if (this.mskUserControl.Text.Length < 10)
                    {
                        // The digit is inserted at the caret, or it replaces the selected
                        // characters.
                        if (this.mskUserControl.SelectionLength == 0)
                            sValue = sValue.Insert(this.mskUserControl.SelectionStart, m_KeyChar.ToString());
                        else
                            sValue = sValue.Remove(this.mskUserControl.SelectionStart, this.mskUserControl.SelectionLength).Insert(this.mskUserControl.SelectionStart, m_KeyChar.ToString());
                    }
                    else
                        return;
                }
                else if (m_KeyChar != (char)8)//delkey                
                    return;

                if (bIsDelKey)
                {
                    //foi pressionado [ <- ], caracter a ser removido
                    if (this.mskUserControl.SelectionStart != 0 && this.mskUserControl.SelectionLength == 0)
                    {
                        // When a "0" is before the caret, the loop walks left and removes the run
                        // of zeros and separators plus the first other character, or at most 4
                        // characters. All ',' and '.' are then stripped. For example, "5,00" with
                        // the caret at the end removes all 4 characters, leaving "".
                        if (sValue.Substring(this.mskUserControl.SelectionStart - 1, 1) == "0")
                        {
                            int iControl = 0;
                            string sTemp = string.Empty;
                            for (int i = this.mskUserControl.SelectionStart; i > 0; i--)
                            {
                                iControl++;
                                sTemp = sValue.Substring(i - 1, 1);
                                if ((sTemp != "0" && sTemp != Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator && sTemp != Application.CurrentCulture.NumberFormat.CurrencyGroupSeparator) || iControl >= 4)
                                {
                                    sValue = sValue.Remove(i - 1, iControl);
                                    sValue = sValue.Replace(",", "").Replace(".", "").ToString();
                                    break;
                                }
                            }
                        }
                        else if (sValue.Substring(this.mskUserControl.SelectionStart - 1, 1) != Application.CurrentCulture.NumberFormat.CurrencyDecimalSeparator &&
                                 sValue.Substring(this.mskUserControl.SelectionStart - 1, 1) != Application.CurrentCulture.NumberFormat.CurrencyGroupSeparator)
                        {
                            sValue = sValue.Remove(this.mskUserControl.SelectionStart - 1, 1);
                        }



                    }
                    else
                        sValue = sValue.Remove(this.mskUserControl.SelectionStart, this.mskUserControl.SelectionLength);
                }


                this.mskUserControl.Text = UIUtil.FormatCurrency(sValue);
                if (bIsDelKey)
                {
                    // The caret goes one place left of where it was, adjusted by how the separator
                    // count in the first iSelectionStart+1 characters changed. It is clamped at 0.
                    int iSel = (iSelectionStart - 1) + (UIUtil.SpecificChars(this.mskUserControl.Text, 0, iSelectionStart + 1, new Char[] { '.', ',' }) - iQtdeEspCharStart);
                    this.mskUserControl.SelectionStart = (iSel <= 0 ? 0 : iSel);
                }
                else
                    this.mskUserControl.SelectionStart = (iSelectionStart + 1) + (UIUtil.SpecificChars(this.mskUserControl.Text, 0, iSelectionStart + 1, new Char[] { '.', ',' }) - iQtdeEspCharStart);
                this.mskUserControl.SelectionLength = 0;
            }
        }

        private void mskUserControl_KeyUp(object sender, KeyEventArgs e)
        {
            this.OnKeyUp(e);
        }

        /// <summary>
        /// Assigning through this.Text runs the full setter: with an engine set, the empty string
        /// is decrypted first, and in date mode it is formatted with the mask.
        /// </summary>
        private void mskUserControl_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
        {
            if (!e.IsValidInput)
                this.Text = "";
        }

        /// <summary>
        /// Mono's MaskedTextBox never raises TypeValidationCompleted, so the date and hour check
        /// also runs here: an incomplete mask or a text that is no date or hour is invalid.
        /// </summary>
        private void mskUserControl_Validating(object sender, CancelEventArgs e)
        {
            // Only the date and hour modes set this ValidatingType, so every other mode leaves
            // here.
            if (this.mskUserControl.ValidatingType != typeof(DateTime))
                return;

            DateTime lValue;
            // If the mask is incomplete, the parse is skipped and the input counts as invalid.
            // Parsing uses the inner box's Culture, not the current thread culture.
            bool lIsValid = this.mskUserControl.MaskCompleted &&
                DateTime.TryParse(this.mskUserControl.Text, this.mskUserControl.Culture, DateTimeStyles.None, out lValue);
            // The message and return value are passed as null. Cancel is never set, so focus can
            // leave even when the text is cleared.
            this.mskUserControl_TypeValidationCompleted(sender, new TypeValidationEventArgs(typeof(DateTime), lIsValid, null, null));
        }

        private void mskUserControl_LostFocus(object sender, EventArgs e)
        {
            if (this.AvailableCharacters == AvailableCharacters.Currency)
            {
                // Raises this control's LostFocus event, but only in Currency mode.
                base.OnLostFocus(e);
                // The decimal separator used here is always ',', whatever the current culture.
                string cCulture = ",";
                string value = this.mskUserControl.Text;

                //caso o textbox fique em branco ou seu valor  sejs 0, atribui 0,00.
                if (value == "")
                    value = "0,00";
                //tratamento para valores 0, 0,0, caso não haja preenchimento retorna 0,00
                else if (value != "0")  //verifica se s ovalor possui apenas um 0 
                {
                    //tratamento para 0,02 e 0,2

                    if (value.IndexOf(cCulture) == 0)
                        value = "0" + value;

                    // Converts the separator position into the number of characters after it.
                    // "12," gives 0, "12,5" gives 1, and "12" gives 2, because IndexOf returns -1
                    // when there is no separator.
                    int iIndexCulture = value.IndexOf(cCulture);
                    iIndexCulture = value.Length - iIndexCulture - 1;

                    // For example, "12," becomes "12,00". "12,5" becomes "12,50", and ",5"
                    // (prefixed to "0,5") becomes "0,05" because the original text is 2 characters
                    // long.
                    if (iIndexCulture == 0)
                        value += "00";
                    else if (iIndexCulture == 1)
                    {
                        if (this.mskUserControl.Text.Length == 2)
                            value = "0,0" + this.mskUserControl.Text.Replace(",", "");
                        else
                            value += "0";
                    }
                }
                else
                    value = "0,00";

                // The text is assigned only when it changed, so that an unchanged value does not
                // trigger another TextChanged.
                if (this.mskUserControl.Text != value)
                    this.mskUserControl.Text = value;
            }
        }

        /// <summary>
        /// Uses fixed colours: whatever background was set before is replaced whenever ReadOnly
        /// changes.
        /// </summary>
        private void mskUserControl_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (this.mskUserControl.ReadOnly)
                this.mskUserControl.BackColor = Color.WhiteSmoke;
            else
                this.mskUserControl.BackColor = Color.White;
        }

        private void mskUserControl_Click(object sender, EventArgs e)
        {
            // In Currency mode a click puts the caret at the end, so typed digits are appended.
            if (this.availableCharacters == AvailableCharacters.Currency)
                this.mskUserControl.SelectionStart = this.mskUserControl.Text.Length;
        }
    }
}
