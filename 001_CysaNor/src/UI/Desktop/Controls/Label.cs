/*
 * Wraps a standard WinForms label in a custom user control so it can be placed, styled and clicked
 * like the project's other controls. Text, image, flat style, font and auto-size all read and
 * write the inner label rather than the wrapper. A click on the inner label is turned into this
 * control's own Clicked and ButtonClick events, which share one handler list. PerformClick starts
 * the same path from code.
 */
using System.Drawing;
using System.Windows.Forms;
using CysaNor.UI.Common.Interfaces;
using System;
using System.ComponentModel;

namespace CysaNor.UI.Desktop.Controls
{
    /// <summary>
    /// Define o Label padronizado.
    /// </summary>
    public class Label : UserCustomControlBase, ILabel
    {
        /// <summary>
        /// Shared key into the inherited Events list; both Clicked and ButtonClick register under
        /// it, so each click raises handlers added through either event.
        /// </summary>
        private static readonly object EventClick = new object();

        private IContainer components;
        private System.Windows.Forms.Label lblUserControl;

        #region Constructors
        public Label()
        {
            InitializeComponent();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Disposes the components container when one exists, then lets the base dispose its child
        /// controls, which include the inner label added in InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The inner label is docked Fill and starts at the wrapper's size, 106 by 38, so it always
        /// covers the whole control. ResumeLayout(false) leaves layout to run later instead of
        /// forcing it here.
        /// </summary>
        private void InitializeComponent()
        {
            lblUserControl = new System.Windows.Forms.Label();
            SuspendLayout();
            lblUserControl.Dock = DockStyle.Fill;
            lblUserControl.Font = new Font("Verdana", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblUserControl.Location = new Point(0, 0);
            lblUserControl.Name = "lblUserControl";
            lblUserControl.Size = new Size(106, 38);
            lblUserControl.TabIndex = 0;
            lblUserControl.Text = "...";
            lblUserControl.Click += new EventHandler(btnUserControl_Click);
            AutoScaleMode = AutoScaleMode.None;
            Controls.Add(lblUserControl);
            Name = "Label";
            Size = new Size(106, 38);
            ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Texto do Button.
        /// </summary>
        [Description("Texto do Button.")]
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        public override string Text
        {
            // The wrapper's own Text is not used; the value lives on the inner label, which is
            // what gets drawn.
            get
            {
                return lblUserControl.Text;
            }
            set
            {
                lblUserControl.Text = value;
            }
        }

        /// <summary>
        /// Largura do Button.
        /// </summary>
        [Description("Largura do Button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        public int Width
        {
            // Returns the inner label's width, which after layout equals the wrapper's client
            // width; this is declared as a new Width, so code holding the control as a plain
            // Control reads the inherited property instead.
            get
            {
                return lblUserControl.Width;
            }
            // Sets the wrapper's width. Because of Fill docking, the next layout sizes the inner
            // label to the wrapper's client width.
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// Altura do Button.
        /// </summary>
        [Description("Altura do Button.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        public int Height
        {
            // Same pattern as Width: reads the docked inner label and writes the wrapper's height.
            get
            {
                return lblUserControl.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        /// <summary>
        /// Estilo do flat.
        /// </summary>
        [Description("Estilo do flat.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        [Localizable(true)]
        public FlatStyle FlatStyle
        {
            get
            {
                return lblUserControl.FlatStyle;
            }
            set
            {
                lblUserControl.FlatStyle = value;
            }
        }

        /// <summary>
        /// imagem do botão.
        /// </summary>
        [Description("imagem do botão.")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("BRIVALOR")]
        [Browsable(true)]
        [Localizable(true)]
        public Image Image
        {
            get
            {
                return lblUserControl.Image;
            }
            set
            {
                lblUserControl.Image = value;
            }
        }

        /// <summary>
        /// Se é negrito.
        /// </summary>
        [Description("Se é negrito.")]
        [Category("BRIVALOR")]
        public bool Bold
        {
            get
            {
                return lblUserControl.Font.Bold;
            }
            set
            {
                // Rebuilds the style from the two flags so the other one is kept. For example, an
                // underlined font set to Bold true becomes Bold | Underline. Any other style bits
                // in the current font are not carried into the new style.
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
                // Creates a new font with the same family and size as the current one, changing
                // only the style.
                lblUserControl.Font = new Font(lblUserControl.Font, style);
            }
        }

        /// <summary>
        /// Se é sublinhado.
        /// </summary>
        [Description("Se é sublinhado.")]
        [Category("BRIVALOR")]
        public bool Underline
        {
            get
            {
                return lblUserControl.Font.Underline;
            }
            set
            {
                // Mirror of Bold: the current bold flag is kept while underline is switched on or
                // off.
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
        }

        /// <summary>
        /// Se o botão é autosize negrito.
        /// </summary>
        [Category("BRIVALOR")]
        [Description("Se o botão é autosize negrito.")]
        public bool LabelAutoSize
        {
            get
            {
                return lblUserControl.AutoSize;
            }
            set
            {
                // The inner label sizes itself to its text, and the wrapper then grows or shrinks
                // to fit it. The GrowAndShrink mode stays set even when auto-size is turned off.
                lblUserControl.AutoSize = value;

                AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                AutoSize = value;
            }
        }

        /// <summary>
        /// Fonte do botão para setar via código.
        /// </summary>
        [Description("Fonte do botão para setar via código.")]
        [Category("BRIVALOR")]
        public Font LabelFont
        {
            get
            {
                return lblUserControl.Font;
            }
            set
            {
                lblUserControl.Font = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Alias of ButtonClick; both add to the same EventClick entry.
        /// </summary>
        [Category("BrivalorCRM")]
        [Description("Evento disparado quando o botão é clicado.")]
        public event EventHandler Clicked
        {
            add
            {
                Events.AddHandler(EventClick, value);
            }
            remove
            {
                Events.RemoveHandler(EventClick, value);
            }
        }

        [Category("BrivalorCRM")]
        [Description("Evento disparado quando o botão é clicado.")]
        public event EventHandler ButtonClick
        {
            add
            {
                Events.AddHandler(EventClick, value);
            }
            remove
            {
                Events.RemoveHandler(EventClick, value);
            }
        }

        /// <summary>
        /// Raises the Click event.
        /// </summary>
        protected virtual void OnClick(EventArgs e)
        {
            // Fetches the combined delegate stored under EventClick; it is null when no handler is
            // attached to either event.
            var handler = (EventHandler)Events[EventClick];

            if (handler != null)
                handler(this, e);
        }
        #endregion

        #region Controls Event Handlers
        private void btnUserControl_Click(object sender, EventArgs e)
        {
            // Re-raises the inner label's click with this control as sender and empty event args,
            // so subscribers never see the inner label.
            OnClick(EventArgs.Empty);
        }
        #endregion

        #region ILabel Methods
        public void NotifyDefault(bool value)
        {
        }

        public void PerformClick()
        {
            // Simulates a click from code through the same path, so handlers receive this control
            // and EventArgs.Empty even though null is passed here.
            btnUserControl_Click(null, null);
        }
        #endregion
    }
}
