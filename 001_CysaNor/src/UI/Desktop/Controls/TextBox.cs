/*
 * Composite WinForms control with a caption Label docked at the top and an inner TextBox docked at
 * the bottom. Most properties delegate straight to one of the two. The inner box's events are
 * forwarded to handlers kept in the inherited Events list under private static keys, so
 * subscribers receive this control as sender. Typed text is filtered on every change, the back
 * color changes while focused, and text can be trimmed on leaving. When NmCryptoEngine is set, the
 * Text property encrypts on read and decrypts on write, while the inner box holds plain text.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using CysaNor.UI.Common.Util;
using CysaNor.UI.Common.Interfaces;
using DevExpress.Utils;
using RSACryptoUtil;


namespace CysaNor.UI.Desktop.Controls
{
    #region public class TextBox

    public class TextBox : UserCustomControlBase, ITextBox
    {

        #region Eventos

        #region Evento TextChanged

        /// <summary>
        /// Key for TextChanged handlers in the Events list. The list matches keys by reference, so
        /// each event needs its own object, shared by all instances.
        /// </summary>
        private static readonly object EventTextChanged = new object();

        [Description("Evento disparado quando há alteração no conteúdo.")]
        [Category("BrivalorCRM")]
        public event EventHandler TextChanged
        {
            add { Events.AddHandler(EventTextChanged, value); }
            remove { Events.RemoveHandler(EventTextChanged, value); }
        }

        /// <summary>
        /// Looks up the combined delegate under the key and invokes it with this control as sender.
        /// The lookup yields null when nobody has subscribed.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventTextChanged];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Assigning the filtered text back to the inner box can raise its TextChanged again and
        /// re-enter this handler. It also resets the caret, which is why the currency case moves
        /// the caret explicitly.
        /// </summary>
        private void txtUserControl_TextChanged(object sender, EventArgs e)
        {
            txtUserControl.Text = UIUtil.ExcludeInvalidCharacters(
                txtUserControl.Text, this.AvailableCharacters,
                this.AvailableCharactersExpression);

            // Caso seja moeda, posicionar o cursor sempre no final do texto.
            if (this.AvailableCharacters == AvailableCharacters.Currency)
                txtUserControl.SelectionStart = txtUserControl.Text.Length;


            // Raised only after filtering, so subscribers see the filtered text.
            OnTextChanged(EventArgs.Empty);
        }

        #endregion

        #region Evento Enter

        /// <summary>
        /// Key for Enter handlers in the Events list.
        /// </summary>
        private static readonly object EventEnter = new object();

        [Description("Evento disparado quando se entra no TextBox.")]
        [Category("BrivalorCRM")]
        public event EventHandler Enter
        {
            add { Events.AddHandler(EventEnter, value); }
            remove { Events.RemoveHandler(EventEnter, value); }
        }

        /// <summary>
        /// Not an override: raised only from the inner box's Enter, so the UserControl's own focus
        /// handling does not raise it a second time. OnLeave follows the same rule.
        /// </summary>
        protected new void OnEnter(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventEnter];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Enter is raised before recoloring. The current back color is saved only when recoloring
        /// applies. Leave restores it under the same test, but that test is evaluated again at
        /// Leave time.
        /// </summary>
        private void txtUserControl_Enter(object sender, EventArgs e)
        {
            OnEnter(EventArgs.Empty);

            if (ChangeColorOnFocus && !txtUserControl.ReadOnly)
            {
                savedBackColor = txtUserControl.BackColor;
                txtUserControl.BackColor = FocusColor;
            }
        }

        #endregion

        #region Evento Leave

        /// <summary>
        /// Key for Leave handlers in the Events list.
        /// </summary>
        private static readonly object EventLeave = new object();

        [Description("Evento disparado quando se entra no TextBox.")]
        [Category("BrivalorCRM")]
        public event EventHandler Leave
        {
            add { Events.AddHandler(EventLeave, value); }
            remove { Events.RemoveHandler(EventLeave, value); }
        }

        protected new void OnLeave(EventArgs e)
        {
            EventHandler handler = (EventHandler)Events[EventLeave];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Leave is raised before the color is restored and before trimming, so subscribers see the
        /// untrimmed text.
        /// </summary>
        private void txtUserControl_Leave(object sender, EventArgs e)
        {
            OnLeave(EventArgs.Empty);

            if (ChangeColorOnFocus && !txtUserControl.ReadOnly)
                txtUserControl.BackColor = savedBackColor;

            // Both assignments go through txtUserControl_TextChanged, so subscribers may receive
            // TextChanged events after Leave has already fired. For example, "  A  B " becomes "A
            // B" after the trim and is then passed through ExcludeDoubleBlank.
            if (this.TrimWithOutDoubleBlank)
            {
                txtUserControl.Text = txtUserControl.Text.Trim();
                txtUserControl.Text = UIUtil.ExcludeDoubleBlank(txtUserControl.Text);
            }
        }

        #endregion

        #region Evento KeyPress

        /// <summary>
        /// Key for KeyPress handlers; the event hides the base KeyPress.
        /// </summary>
        private static readonly object EventKeyPress = new object();

        [Description("Evento disparado quando se pressiona um botão.")]
        [Category("BrivalorCRM")]
        public new event KeyPressEventHandler KeyPress
        {
            add { Events.AddHandler(EventKeyPress, value); }
            remove { Events.RemoveHandler(EventKeyPress, value); }
        }

        /// <summary>
        /// Overrides without calling the base method, so only handlers added through this class's
        /// KeyPress run. OnKeyDown and OnKeyUp work the same way.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = (KeyPressEventHandler)Events[EventKeyPress];
            if (handler != null)
                handler(this, e);
        }

        #endregion

        #region Evento KeyDown

        /// <summary>
        /// Key for KeyDown handlers in the Events list.
        /// </summary>
        private static readonly object EventKeyDown = new object();

        [Description("Evento disparado quando se pressiona um botão.")]
        [Category("BrivalorCRM")]
        public new event KeyEventHandler KeyDown
        {
            add { Events.AddHandler(EventKeyDown, value); }
            remove { Events.RemoveHandler(EventKeyDown, value); }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            KeyEventHandler handler = (KeyEventHandler)Events[EventKeyDown];
            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Evento KeyUp

        /// <summary>
        /// Key for KeyUp handlers in the Events list.
        /// </summary>
        private static readonly object EventKeyUp = new object();

        [Description("Evento disparado quando se pressiona um botão.")]
        [Category("BrivalorCRM")]
        public new event KeyEventHandler KeyUp
        {
            add { Events.AddHandler(EventKeyUp, value); }
            remove { Events.RemoveHandler(EventKeyUp, value); }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            KeyEventHandler handler = (KeyEventHandler)Events[EventKeyUp];
            if (handler != null)
                handler(this, e);
        }

        /// <summary>
        /// Forwards the same args object, so a subscriber that sets Handled affects the inner box's
        /// own key processing.
        /// </summary>
        private void txtUserControl_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }

        private void txtUserControl_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }

        /// <summary>
        /// Because e is passed through, setting e.Handled in a subscriber stops the inner box from
        /// taking the character.
        /// </summary>
        private void txtUserControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }
        #endregion

        #endregion

        #region Atributos

        #region Atributos Privados

        private IContainer components;
        private System.Windows.Forms.Label lblUserControl;
        private System.Windows.Forms.TextBox txtUserControl;
        /// <summary>
        /// Back color captured on Enter and put back on Leave while focus recoloring is active.
        /// </summary>
        private Color savedBackColor;
        private DevExpress.Utils.ToolTipController toolTip;

        /// <summary>
        /// Starts empty rather than null because the ToolTip setter calls Trim on it before any
        /// tooltip text may have been set.
        /// </summary>
        private String toolTipText = "";

        #endregion

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer container when present, then lets the base class dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the label and inner box and hooks every inner-box event to the forwarding
        /// handlers above. Input starts upper-cased and focus recoloring starts on, so a form must
        /// override these if it wants other behavior.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblUserControl = new System.Windows.Forms.Label();
            this.txtUserControl = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblUserControl
            // 
            this.lblUserControl.AutoSize = true;
            this.lblUserControl.Dock = DockStyle.Top;
            this.lblUserControl.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblUserControl.Location = new Point(0, 0);
            this.lblUserControl.Name = "lblUserControl";
            this.lblUserControl.Size = new Size(19, 13);
            this.lblUserControl.TabIndex = 0;
            this.lblUserControl.Text = "...";
            // 
            // txtUserControl
            // 
            this.txtUserControl.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtUserControl.Dock = DockStyle.Bottom;
            this.txtUserControl.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtUserControl.Location = new Point(0, 14);
            this.txtUserControl.Name = "txtUserControl";
            this.txtUserControl.Size = new Size(251, 21);
            this.txtUserControl.TabIndex = 1;
            this.txtUserControl.TextChanged += new EventHandler(this.txtUserControl_TextChanged);
            this.txtUserControl.ReadOnlyChanged += new EventHandler(this.txtUserControl_ReadOnlyChanged);
            this.txtUserControl.KeyDown += new KeyEventHandler(this.txtUserControl_KeyDown);
            this.txtUserControl.Leave += new EventHandler(this.txtUserControl_Leave);
            this.txtUserControl.KeyUp += new KeyEventHandler(this.txtUserControl_KeyUp);
            this.txtUserControl.KeyPress += new KeyPressEventHandler(this.txtUserControl_KeyPress);
            this.txtUserControl.Enter += new EventHandler(this.txtUserControl_Enter);
            // 
            // TextBox
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ChangeColorOnFocus = true;
            this.Controls.Add(this.txtUserControl);
            this.Controls.Add(this.lblUserControl);
            this.FocusColor = Color.FromArgb(255, 255, 128);
            this.Font = new Font("Verdana", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "TextBox";
            this.Size = new Size(251, 35);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region Propriedades

        #region De BrivalorCRM

        /// <summary>
        /// Changes only the caption's Bold flag and keeps its Underline flag. For example, a
        /// Bold|Underline caption set to false becomes Underline. Any other style, such as italic,
        /// is dropped because Style is built only from these two flags.
        /// </summary>
        [Description("Se é negrito.")]
        [Category("BRIVALOR")]
        public bool Bold
        {
            get { return lblUserControl.Font.Bold; }
            set
            {
                FontStyle Style;
                if (value)
                {
                    if (lblUserControl.Font.Underline)
                        Style = FontStyle.Bold | FontStyle.Underline;
                    else
                        Style = FontStyle.Bold;
                }
                else
                {
                    if (lblUserControl.Font.Underline)
                        Style = FontStyle.Underline;
                    else
                        Style = FontStyle.Regular;
                }

                // A new Font is built because a Font's style cannot be changed in place.
                lblUserControl.Font = new Font(lblUserControl.Font, Style);
            }
        }

        /// <summary>
        /// Mirror of Bold: toggles Underline while keeping Bold, and drops any other style flag.
        /// </summary>
        [Description("Se é sublinhado.")]
        [Category("BRIVALOR")]
        public bool Underline
        {
            get { return lblUserControl.Font.Underline; }
            set
            {
                FontStyle Style;

                if (value)
                {
                    if (lblUserControl.Font.Bold)
                        Style = FontStyle.Bold | FontStyle.Underline;
                    else
                        Style = FontStyle.Underline;
                }
                else
                {
                    if (lblUserControl.Font.Bold)
                        Style = FontStyle.Bold;
                    else
                        Style = FontStyle.Regular;
                }
                lblUserControl.Font = new Font(lblUserControl.Font, Style);
            }
        }

        /// <summary>
        /// Changing the value raises the inner ReadOnlyChanged, which recolors the box.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Se é readonly.")]
        public bool ReadOnly
        {
            get { return txtUserControl.ReadOnly; }
            set { txtUserControl.ReadOnly = value; }
        }

        [Category("BRIVALOR")]
        [Description("Se é Multiline.")]
        public bool Multiline
        {
            get { return txtUserControl.Multiline; }
            set { txtUserControl.Multiline = value; }
        }

        /// <summary>
        /// Read on every text change, so changing it does not re-filter the text already present.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Tipo de conjunto de caracteres válidos.")]
        public AvailableCharacters AvailableCharacters { get; set; }

        /// <summary>
        /// Passed together with AvailableCharacters to the filter on each change.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Expressão regular para os caracteres válidos.")]
        public String AvailableCharactersExpression { get; set; }

        /// <summary>
        /// Applied only when the inner box loses focus.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Retira espaços no inicio, final, espaços seguidos e XX seguidos.")]
        public Boolean TrimWithOutDoubleBlank { get; set; }
        

        /// <summary>
        /// Selects how Text is transformed. Null or empty means no transformation.
        /// "RSACryptoHelper" is the only value handled; any other non-empty value makes both the
        /// getter and the setter of Text throw.
        /// </summary>
        [Description("Rafael: indica se faz alguma cripto.")]
        [Category("BRIVALOR")]
        public String NmCryptoEngine { get; set; }

        [Description("Maiúsculo, minúsculo ou nenhum.")]
        [Category("BRIVALOR")]
        public CharacterCasing CharacterCasing
        {
            get { return txtUserControl.CharacterCasing; }
            set { txtUserControl.CharacterCasing = value; }
        }

        [Description("Se possui máscara de senha.")]
        [Category("BRIVALOR")]
        public bool UseSystemPasswordChar
        {
            get { return txtUserControl.UseSystemPasswordChar; }
            set { txtUserControl.UseSystemPasswordChar = value; }
        }

        [Category("BRIVALOR")]
        [Description("Cor da fonte do texto do componente.")]
        public Color FontTextColor
        {
            get { return txtUserControl.ForeColor; }
            set { txtUserControl.ForeColor = value; }
        }

        [Description("Caption do componente.")]
        [Localizable(true)]
        [Category("BRIVALOR")]
        public String Caption
        {
            get { return lblUserControl.Text; }
            set { lblUserControl.Text = value; }
        }

        [Category("BRIVALOR")]
        [Description("Fonte do caption do componente.")]
        public Font FontCaption
        {
            get { return lblUserControl.Font; }
            set { lblUserControl.Font = value; }
        }

        [Category("BRIVALOR")]
        [Description("Fonte do text do componente.")]
        public Font FontText
        {
            get { return txtUserControl.Font; }
            set { txtUserControl.Font = value; }
        }

        [Category("BRIVALOR")]
        [Description("Cor da fonte do caption do componente.")]
        public Color FontCaptionColor
        {
            get { return lblUserControl.ForeColor; }
            set { lblUserControl.ForeColor = value; }
        }

        /// <summary>
        /// Also used by the Text setter to truncate assigned values.
        /// </summary>
        [Localizable(true)]
        [Category("BRIVALOR")]
        [Description("Número máximo de caracteres.")]
        public int MaxLength
        {
            get { return txtUserControl.MaxLength; }
            set { txtUserControl.MaxLength = value; }
        }

        [Category("BRIVALOR")]
        [Description("SelectionStart do textbox.")]
        [Localizable(true)]
        public int SelectionStart
        {
            get { return txtUserControl.SelectionStart; }
            set { txtUserControl.SelectionStart = value; }
        }

        [Localizable(true)]
        [Category("BRIVALOR")]
        [Description("SelectionLength do textbox.")]
        public int SelectionLength
        {
            get { return txtUserControl.SelectionLength; }
            set { txtUserControl.SelectionLength = value; }
        }

        [Description("Alinhamento do texto no TextBox.")]
        [Category("BRIVALOR")]
        public HorizontalAlignment TextAlign
        {
            get { return txtUserControl.TextAlign; }
            set { txtUserControl.TextAlign = value; }
        }

        /// <summary>
        /// Overrides Text, so code reading or writing this control's Text goes through the crypto
        /// handling rather than reaching the inner box directly.
        /// </summary>
        [Description("Texto do TextBox.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        public override string Text
        {
            get
            {
                // The getter encrypts the inner box's plain text on every read; nothing encrypted
                // is stored.
                if (!String.IsNullOrEmpty(this.NmCryptoEngine))
                {
                    switch (this.NmCryptoEngine)
                    {
                        case "RSACryptoHelper":
                            return RSACryptoUtil.RSACryptoHelper.Encrypt(txtUserControl.Text);
                        default:
                            throw new Exception("NmCryptoEngine: " + this.Name + " - " + NmCryptoEngine);
                    }
                }
                else
                {
                    return txtUserControl.Text;
                }
            }
            set
            {
                // Decryption runs before truncation, so MaxLength limits the plain characters. For
                // example, with MaxLength 5, a value that decrypts to "ABCDEFG" is stored as
                // "ABCDE".
                if (!String.IsNullOrEmpty(this.NmCryptoEngine))
                {
                    switch (this.NmCryptoEngine)
                    {
                        case "RSACryptoHelper":
                            value = RSACryptoUtil.RSACryptoHelper.Decrypt(value);
                            break;
                        default:
                            throw new Exception("NmCryptoEngine: " + this.Name + " - " + NmCryptoEngine);
                    }
                }

                // Caso o texto seja maior que o máximo permitido, trunca, cortando os caracteres do final.  
                if ((value != null) && (txtUserControl.MaxLength < value.Length))
                {
                    txtUserControl.Text = value.Substring(0, txtUserControl.MaxLength);
                }
                else
                {
                    // A null value passes straight to the inner box. Either assignment raises the
                    // inner TextChanged, so the character filter also applies to assigned text.
                    txtUserControl.Text = value;
                }
            }
        }

        /// <summary>
        /// Setting the controller applies any non-blank ToolTipText to both the label and the box,
        /// so either property may be set first.
        /// </summary>
        [Description("Tooltip associado com o Controle.")]
        [Category("BRIVALOR")]
        public DevExpress.Utils.ToolTipController ToolTip
        {
            get
            {
                return toolTip;
            }
            set
            {
                toolTip = value;
                if (toolTipText.Trim() != "")
                {
                    toolTip.SetToolTip(txtUserControl, toolTipText);
                    toolTip.SetToolTip(lblUserControl, toolTipText);
                }
            }
        }

        /// <summary>
        /// The text is always stored but is applied only once a controller exists, in which case it
        /// is pushed to both children immediately.
        /// </summary>
        [Description("Texto do Tooltip.")]
        [Category("BRIVALOR")]
        public string ToolTipText
        {
            get
            {
                return toolTipText;
            }
            set
            {
                toolTipText = value;

                if (toolTip != null)
                {
                    toolTip.SetToolTip(txtUserControl, toolTipText);
                    toolTip.SetToolTip(lblUserControl, toolTipText);
                }
            }
        }

        #endregion        

        #endregion

        #region Construtores

        #region Construtor
        /// <summary>
        /// The designer defaults in InitializeComponent apply before any property a form sets
        /// afterwards.
        /// </summary>
        public TextBox()
        {
            InitializeComponent();
        }
        #endregion

        #endregion

        #region Events

        /// <summary>
        /// A read-only box gets WhiteSmoke and an editable box gets White, replacing whatever back
        /// color was set before. The focus recoloring skips read-only boxes, so WhiteSmoke stays
        /// while they are focused.
        /// </summary>
        private void txtUserControl_ReadOnlyChanged(object sender, EventArgs e)
        {
            if (txtUserControl.ReadOnly)
                txtUserControl.BackColor = Color.WhiteSmoke;
            else
                txtUserControl.BackColor = Color.White;

        }

        #endregion
    }

    #endregion

}
