namespace CysaNor.UI.Desktop.Controls
{
    partial class CheckBox
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkUserControl = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkUserControl
            // 
            this.chkUserControl.AutoSize = true;
            this.chkUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkUserControl.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkUserControl.Location = new System.Drawing.Point(0, 0);
            this.chkUserControl.Name = "chkUserControl";
            this.chkUserControl.Size = new System.Drawing.Size(44, 18);
            this.chkUserControl.TabIndex = 1;
            this.chkUserControl.Text = "...";
            this.chkUserControl.UseVisualStyleBackColor = true;
            this.chkUserControl.CheckedChanged += new System.EventHandler(this.chkUserControl_CheckedChanged);
            // 
            // CheckBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.chkUserControl);
            this.FocusColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.Name = "CheckBox";
            this.Size = new System.Drawing.Size(44, 18);
            this.Leave += new System.EventHandler(this.CheckBox_Leave);
            this.Enter += new System.EventHandler(this.CheckBox_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox chkUserControl;
    }
}
