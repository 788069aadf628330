/*
 * Labeled combo box control: a label docked above an inner combo, with most properties forwarding
 * to one or the other. Events from the inner combo arrive in the private handlers, which apply
 * this control's rules and then re-raise them through the component's Events list, under the
 * static keys declared in the designer part, with this control as sender. On each key press a
 * character is rejected if it is outside the allowed set or, when restricted to the list, if it
 * would make the text stop prefixing an item. Changed text is then recased and refiltered. Focus,
 * leave and enabled changes recolor the inner combo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using CysaNor.UI.Common.Util;
using CysaNor.UI.Common.Interfaces;
using CysaNor.Util;
using System.Data;

namespace CysaNor.UI.Desktop.Controls
{
    public partial class ComboBox : UserCustomControlBase, IComboBox
    {
        /// <summary>
        /// Stores true only if the style was DropDown when it was set; changing the style later
        /// does not clear it, and the text-changed handler reads this field directly.
        /// </summary>
        private bool restrictToDropDownList = false;
        /// <summary>
        /// Applied only in the text-changed handler, after the text has changed, never at key
        /// press.
        /// </summary>
        private CharacterCasing characterCasing = CharacterCasing.Normal;
        private AvailableCharacters availableCharacters = AvailableCharacters.Everyone;

        //Construtor
        public ComboBox()
        {
            InitializeComponent();

            // Puts the combo in front of the label in z-order, which WinForms uses both for
            // drawing overlap and for the order in which docked controls are laid out.
            lblUserControl.SendToBack();
            cmbUserControl.BringToFront();
        }

        public object TagForControlChangedValue { get; set;}

        #region "Propriedades"

        [Description("Se é negrito.")]
        [Category("BRIVALOR")]  
        public bool Bold
        {
            // Only the underline flag of the current caption font is carried over; italic and
            // strikeout are dropped. Example: an underlined caption set Bold true becomes
            // Bold|Underline, and set false becomes Underline.
            set
            {
                FontStyle style;

                if (value)
                {
                    if (lblUserControl.Font.Underline)
                        style = FontStyle.Bold | FontStyle.Underline;
                    else
                        style = FontStyle.Bold;
                }
                else
                {
                    if (lblUserControl.Font.Underline)
                        style = FontStyle.Underline;
                    else
                        style = FontStyle.Regular;
                }

                lblUserControl.Font = new Font(lblUserControl.Font,style);
            }
            get
            {
                return lblUserControl.Font.Bold;
            }
        }

        [Category("BRIVALOR")]
        [Description("Se é sublinhado.")]
        public bool Underline
        {
            // Mirror of Bold: only the bold flag of the current caption font is kept alongside the
            // new underline state.
            set
            {
                FontStyle style;

                if (value)
                {
                    if (lblUserControl.Font.Bold)
                        style = FontStyle.Bold | FontStyle.Underline;
                    else
                        style = FontStyle.Underline;
                }
                else
                {
                    if (lblUserControl.Font.Bold)
                        style = FontStyle.Bold;
                    else
                        style = FontStyle.Regular;
                }

                lblUserControl.Font = new Font(lblUserControl.Font, style);

            }
            get
            {
                return lblUserControl.Font.Underline;
            }
        }

        [Localizable(true)]
        [Category("BRIVALOR")]
        [Description("Caption do label.")]
        public string Caption
        {
            set
            {
                lblUserControl.Text = value;
            }
            get
            {
                return lblUserControl.Text;
            }
        }

        [Description("Fonte do caption do componente.")]
        [Category("BRIVALOR")]  
        public Font FontCaption
        {
            set
            {
                lblUserControl.Font = value;
            }
            get
            {
                return lblUserControl.Font;
            }
        }

        [Category("BRIVALOR")]
        [Description("Cor da fonte do caption do componente.")]
        public Color FontCaptionColor
        {
            set
            {
                lblUserControl.ForeColor = value;
            }
            get
            {
                return lblUserControl.ForeColor;
            }
        }

        [Category("BRIVALOR")]
        [Description("Fonte do text do componente.")]
        public Font FontText
        {
            set
            {
                cmbUserControl.Font = value;
            }
            get
            {
                return cmbUserControl.Font;
            }
        }

        [Browsable(true)]
        [Category("BRIVALOR")]
        [Description("DataBindings.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public new ControlBindingsCollection DataBindings
        {
            // Bindings added here attach to the inner combo, so a binding's property name such as
            // SelectedValue refers to the inner combo's property, not to this control's.
            get { return cmbUserControl.DataBindings; }
        }

        [Category("BRIVALOR")]
        [Description("DataSource.")]
        public object DataSource
        {
            get
            {
                return cmbUserControl.DataSource;
            }
            set 
            {
                // Setting a data source replaces the item list; DisplayMember and ValueMember then
                // pick the shown and returned members of each item.
                cmbUserControl.DataSource = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("Item selecionado.")]
        public object SelectedItem
        {
            get
            {
                return cmbUserControl.SelectedItem;
            }
            set
            {
                cmbUserControl.SelectedItem = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("Valor selecionado.")]
        public object SelectedValue
        {
            get
            {
                return cmbUserControl.SelectedValue;
            }
            // Null, or a value whose text is empty, clears the selection instead of being looked
            // up; DBNull.Value, whose ToString is empty, therefore also clears it.
            set
            {
                if (value != null && !string.IsNullOrEmpty(value.ToString()))
                {
                    cmbUserControl.SelectedValue = value;
                }
                else
                {
                    cmbUserControl.SelectedIndex = -1;
                }
            }
        }

        [Category("BRIVALOR")]
        [Description("Index do item selecionado.")]
        public int SelectedIndex
        {
            get
            {
                return cmbUserControl.SelectedIndex;
            }
            set
            {
                // Goes through InnerComboBox, so assigning -1 is applied twice there.
                cmbUserControl.SelectedIndex = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("Texto do ComboBox.")]
        public override string Text
        {
            get
            {
                return cmbUserControl.Text;
            }
            // Clearing the selection before assigning the text means a text matching no item
            // leaves nothing selected instead of the earlier item.
            set
            {
                cmbUserControl.SelectedIndex = -1;
                cmbUserControl.Text = value;
            }
        }

        /// <summary>
        /// Alias of Text, not the inner combo's highlighted SelectedText, so its setter also clears
        /// the selected item.
        /// </summary>
        public string SelectedText
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("Número máximo de caracteres.")]
        public int MaxLength
        {
            get
            {
                return cmbUserControl.MaxLength;
            }
            set
            {
                cmbUserControl.MaxLength = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("DropDownStyle do ComboBox.")]
        public ComboBoxStyle DropDownStyle
        {
            get
            {
                return cmbUserControl.DropDownStyle;
            }
            set
            {
                cmbUserControl.DropDownStyle = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("DisplayMember do ComboBox.")]
        public string DisplayMember
        {
            get
            {
                return cmbUserControl.DisplayMember;
            }
            set
            {
                cmbUserControl.DisplayMember = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("ValueMember do ComboBox.")]
        public string ValueMember
        {
            get
            {
                return cmbUserControl.ValueMember;
            }
            set
            {
                cmbUserControl.ValueMember = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("Itens do ComboBox.")]
        public System.Windows.Forms.ComboBox.ObjectCollection Items
        {
            get
            {
                return cmbUserControl.Items;
            }
        }

        [Category("BRIVALOR")]
        [DefaultValue(AutoCompleteMode.None)]
        [Description("AutocompleteMode do ComboBox.")]
        public AutoCompleteMode AutocompleteMode
        {
            get
            {
                return cmbUserControl.AutoCompleteMode;
            }
            set
            {
                cmbUserControl.AutoCompleteMode = value;
            }
        }

        [Category("BRIVALOR")]
        [Description("Permite digitar texto se o texto esta dentro das opções possiveis.")]
        [DefaultValue(false)]
        public bool RestrictToDropDownList
        {
            get
            {
                return restrictToDropDownList && DropDownStyle == ComboBoxStyle.DropDown;
            }
            // Order matters: the designer default style is DropDownList, so DropDownStyle must
            // already be DropDown when this is set, or false is stored. The getter re-checks the
            // style, so switching away later reads false.
            set
            {
                restrictToDropDownList = value && DropDownStyle == ComboBoxStyle.DropDown;
            }
        }

        [Category("BRIVALOR")]
        [Description("Maiúsculo, minúsculo ou nenhum.")]
        public CharacterCasing CharacterCasing
        {
            get { return characterCasing; }
            set { characterCasing = value; }
        }

        [Category("BRIVALOR")]
        [Description("Tipo de conjunto de caracteres válidos.")]
        public AvailableCharacters AvailableCharacters
        {
            get { return availableCharacters; }
            set { availableCharacters = value; }
        }

        /// <summary>
        /// Passed together with AvailableCharacters to UIUtil, both at key press and on text
        /// change; how the two combine is decided there.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Expressão regular para os caracteres válidos.")]
        public string AvailableCharactersExpression { get; set; }

        /// <summary>
        /// Hides the inherited Enabled and toggles only the inner combo; the label and the user
        /// control itself stay enabled. The inner EnabledChanged handler then sets the back color.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Enabled do ComboBox.")]
        public bool Enabled
        {
            get
            {
                return cmbUserControl.Enabled;
            }
            set
            {
                cmbUserControl.Enabled = value;
            }
        }
        #endregion "Propriedades"

        #region "evento KeyDown"

        /// <summary>
        /// Evento disparado quando se pressiona um botão.
        /// </summary>
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se pressiona um botão.")]
        public new event KeyEventHandler KeyDown
        {
            // Handlers are kept in the component's Events list under a static key rather than a
            // delegate field; this event hides Control.KeyDown.
            add { Events.AddHandler(EventKeyDown, value); }
            remove { Events.RemoveHandler(EventKeyDown, value); }
        }

        /// <summary>
        /// Does not call the base method, so handlers attached through the inherited
        /// Control.KeyDown are not raised; only handlers added through this event run.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            KeyEventHandler keyDownEvent = (KeyEventHandler)Events[EventKeyDown];
            if (keyDownEvent != null)
            {
                keyDownEvent(this, e);
            }
        }

        /// <summary>
        /// Passes the inner combo's own arguments, so a subscriber setting Handled or
        /// SuppressKeyPress acts on the inner combo.
        /// </summary>
        private void cmbUserControl_KeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
        }
        #endregion "evento KeyDown"

        #region "evento TextChanged"
        /// <summary>
        /// Evento disparado quando há alteração no conteúdo.
        /// </summary>
        [Browsable(true)]
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando há alteração no conteúdo.")]
        public new event EventHandler TextChanged
        {
            add { Events.AddHandler(EventTextChanged, value); }
            remove { Events.RemoveHandler(EventTextChanged, value); }
        }


        /// <summary>
        /// Called from the inner combo's text-changed handler after recasing and filtering, so
        /// subscribers see the final text.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            EventHandler textChangedEvent = (EventHandler)Events[EventTextChanged];
            if (textChangedEvent != null)
            {
                textChangedEvent(this, e);
            }
        }
        #endregion "evento TextChanged"

        #region "evento KeyPress"
        /// <summary>
        /// Evento disparado quando se pressiona um botão.
        /// </summary>
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se pressiona um botão.")]
        public new event KeyPressEventHandler KeyPress
        {
            add { Events.AddHandler(EventKeyPress, value); }
            remove { Events.RemoveHandler(EventKeyPress, value); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Backspace, character code 8, skips the character-set test so deleting always works;
            // being neither letter, digit nor punctuation, it also skips the restriction test
            // below.
            const int BACK = 8;

            if (e.KeyChar != BACK)
            {
                // A rejected character is marked handled, and because these are the inner combo's
                // own arguments, the inner combo does not insert it.
                if (UIUtil.TextNotValid(e.KeyChar.ToString(),
                                        AvailableCharacters,
                                        AvailableCharactersExpression))
                {
                    e.Handled = true;
                }                
            }

            //Fecha o combo
            if (cmbUserControl.AutoCompleteMode == AutoCompleteMode.Suggest ||
                cmbUserControl.AutoCompleteMode == AutoCompleteMode.SuggestAppend)
            {
                if (cmbUserControl.DroppedDown)
                    cmbUserControl.DroppedDown = false;
            }

            if (RestrictToDropDownList)
            {
                // Only letters, digits and punctuation are tested against the items; spaces,
                // symbols and control characters pass through unchecked here.
                if (Char.IsLetterOrDigit(e.KeyChar) || Char.IsPunctuation(e.KeyChar))
                {
                    string stringToFind;

                    // Highlighted text is about to be replaced by the keystroke, so it is removed
                    // before searching. Example: text "Ana" with "na" selected and 'l' typed
                    // searches for "Al".
                    if (cmbUserControl.SelectionLength > 0)
                    {
                        stringToFind = cmbUserControl.Text.Replace(cmbUserControl.SelectedText, "");
                    }
                    else
                    {
                        stringToFind = cmbUserControl.Text;
                    }

                    // FindString gives the first item beginning with the string, or -1; with no
                    // such item the keystroke is dropped, so typed text can only grow along item
                    // prefixes.
                    int index = cmbUserControl.FindString(stringToFind + e.KeyChar);

                    if (index == -1)
                    {
                        e.Handled = true;
                    }
                }
            }


            // Subscribers run after all filtering and see Handled already set for rejected
            // characters; they can still change it.
            KeyPressEventHandler keyPressEvent = (KeyPressEventHandler)Events[EventKeyPress];
            if (keyPressEvent != null)
            {
                keyPressEvent(this, e);
            }
        }

        private void cmbUserControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }
        #endregion "evento KeyPress"

        #region "evento KeyUp"
        /// <summary>
        /// Evento disparado quando se pressiona um botão.
        /// </summary>
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando se pressiona um botão.")]
        public new event KeyEventHandler KeyUp
        {
            add { Events.AddHandler(EventKeyUp, value); }
            remove { Events.RemoveHandler(EventKeyUp, value); }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            KeyEventHandler keyUpEvent = (KeyEventHandler)Events[EventKeyUp];
            if (keyUpEvent != null)
            {
                keyUpEvent(this, e);
            }
        }

        private void cmbUserControl_KeyUp(object sender, KeyEventArgs e)
        {
            OnKeyUp(e);
        }
        #endregion "evento KeyUp"

        #region "evento SelectionChangeCommitted"
        /// <summary>
        /// Evento disparado quando é comitada a alteração.
        /// </summary>
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando é comitada a alteração.")]
        public event EventHandler SelectionChangeCommitted
        {
            add { Events.AddHandler(EventSelectionChangeCommitted, value); }
            remove { Events.RemoveHandler(EventSelectionChangeCommitted, value); }
        }


        protected virtual void OnSelectionChangeCommitted(EventArgs e)
        {
            EventHandler selectionChangeCommittedEvent = (EventHandler)Events[EventSelectionChangeCommitted];
            if (selectionChangeCommittedEvent != null)
            {
                selectionChangeCommittedEvent(this, e);
            }
        }

        /// <summary>
        /// Re-raised with EventArgs.Empty and this control as sender, dropping the inner combo's
        /// arguments.
        /// </summary>
        private void cmbUserControl_SelectionChangeCommitted(object sender, EventArgs e)
        {
            OnSelectionChangeCommitted(EventArgs.Empty);
        }
        #endregion "evento SelectionChangeCommitted"

        #region "evento SelectedIndexChanged"
        /// <summary>
        /// Evento disparado quando há alteração no index do item selecionado.
        /// </summary>
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando há alteração no index do item selecionado.")]
        public new event EventHandler SelectedIndexChanged
        {
            add { Events.AddHandler(EventSelectedIndexChanged, value); }
            remove { Events.RemoveHandler(EventSelectedIndexChanged, value); }
        }

        protected virtual void OnSelectedIndexChanged(EventArgs e)
        {
            EventHandler selectedIndexChangedEvent = (EventHandler)Events[EventSelectedIndexChanged];


            if (selectedIndexChangedEvent != null)
            {
                selectedIndexChangedEvent(this, e);
            }
        }

        private void cmbUserControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same pattern as SelectionChangeCommitted: EventArgs.Empty and this control as
            // sender.
            OnSelectedIndexChanged(EventArgs.Empty);
        }
        #endregion "evento SelectedIndexChanged"

        #region "Events"

        /// <summary>
        /// FocusColor is applied only while ChangeColorOnFocus is set; Leave then restores plain
        /// white, not any earlier color.
        /// </summary>
        private void cmbUserControl_Enter(object sender, EventArgs e)
        {
            if (ChangeColorOnFocus)
            {
                cmbUserControl.BackColor = FocusColor;
            }
        }

        private void cmbUserControl_Leave(object sender, EventArgs e)
        {
            if (ChangeColorOnFocus)
            {
                cmbUserControl.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Disabled shows WhiteSmoke and enabled shows White, overwriting any focus color present
        /// at that moment.
        /// </summary>
        private void cmbUserControl_EnabledChanged(object sender, EventArgs e)
        {
            if (!cmbUserControl.Enabled)
            {
                cmbUserControl.BackColor = Color.WhiteSmoke;
            }
            else
            {
                cmbUserControl.BackColor = Color.White;
            }
        }

        private void cmbUserControl_TextChanged(object sender, EventArgs e)
        {
            // Reads the field rather than the property, so the style is not checked again. The
            // text is rewritten only when casing or filtering changes it; otherwise it is passed on
            // untouched.
            if (!restrictToDropDownList)
            {
                string text = cmbUserControl.Text;

                switch (characterCasing)
                {
                    case CharacterCasing.Lower:
                        // ToLower and ToUpper without arguments use the current culture's casing
                        // rules.
                        text = text.ToLower();
                        break;
                    case CharacterCasing.Upper:
                        text = text.ToUpper();
                        break;
                }

                text = UIUtil.ExcludeInvalidCharacters(text,AvailableCharacters,AvailableCharactersExpression);

                // Example: with Upper casing, typing "a" gives "A", which differs, so the text is
                // rewritten and the caret moved to the end, since assigning Text resets it. That
                // assignment raises this handler again; the nested pass finds nothing to change
                // and stops there.
                if (text != cmbUserControl.Text)
                {
                    cmbUserControl.Text = text;
                    cmbUserControl.SelectionStart = cmbUserControl.Text.Length;
                }
            }
                        
            OnTextChanged(e);
        }

        /// <summary>
        /// Under the restriction, text that matched item prefixes while typing but never became a
        /// selected item is wiped on leaving; validation is not cancelled, so focus still moves on.
        /// </summary>
        private void cmbUserControl_Validating(object sender, CancelEventArgs e)
        {
            if (RestrictToDropDownList && cmbUserControl.SelectedIndex == -1)
            {
                cmbUserControl.Text = "";
            }
        }

        /// <summary>
        /// Clears highlighted text while focus is elsewhere so the inner combo shows no selection;
        /// it runs only when this user control repaints.
        /// </summary>
        private void ComboBox_Paint(object sender, PaintEventArgs e)
        {
            if (!cmbUserControl.Focused)
            {
                cmbUserControl.SelectionLength = 0;
            }
        }

        //Busca a largura necessária para exibir aqueles que os itens que estão sendo exibidos pelo combobox
        private void findWidthForDropDown()
        {
            Boolean dataSourceSetted;
            // Starts from the current drop-down width, so the list is widened to fit the widest
            // item but never narrowed.
            int width = cmbUserControl.DropDownWidth;
            string text;
            int auxWidth;

            // With a data source and a non-empty DisplayMember each item is read as a DataRowView
            // column; otherwise each item is cast to string, which holds only for plain string
            // items.
            dataSourceSetted = cmbUserControl.DataSource != null && 
                               cmbUserControl.DisplayMember != null && 
                               cmbUserControl.DisplayMember != "";

            // The Graphics comes from the inner combo and is disposed in finally, even if a cast
            // inside the loop throws.
            Graphics g = cmbUserControl.CreateGraphics();

            try
            {
                for (int x = 0; x < cmbUserControl.Items.Count; x++)
                {
                    if (dataSourceSetted)
                    {
                        DataRowView item = ((DataRowView)cmbUserControl.Items[x]);
                        text = item[cmbUserControl.DisplayMember].ToStringOrEmpty();
                    }
                    else
                    {
                        text = (string)cmbUserControl.Items[x];
                    }

                    // Measured with the inner combo's font; the float width is truncated to whole
                    // pixels.
                    auxWidth = (int)g.MeasureString(text, cmbUserControl.Font).Width;

                    if (auxWidth > width)
                        width = auxWidth;
                }
            }
            finally
            {
                if (g != null)
                {
                    g.Dispose();
                }   
            }

            cmbUserControl.DropDownWidth = width;            
        }
        #endregion "Events"

        /// <summary>
        /// The inner combo. Under Mono a data-bound combo on another item moves to its first item
        /// after a single SelectedIndex = -1, which is also what a SelectedValue matching no key
        /// assigns; assigning -1 again leaves nothing selected, as on .NET.
        /// </summary>
        private class InnerComboBox : System.Windows.Forms.ComboBox
        {
            public override int SelectedIndex
            {
                get { return base.SelectedIndex; }
                set
                {
                    base.SelectedIndex = value;
                    if (value == -1)
                        base.SelectedIndex = -1;
                }
            }
        }
    }
}
