// Stand-in for the DevExpress library (DevExpress.Utils), written from the project's callers;
// it keeps only the members they call. Not DevExpress code.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Three-state flag; the project only sets True.</summary>
    public enum DefaultBoolean
    {
        Default = 0,
        True = 1
    }

    /// <summary>Which values of an AppearanceObject the owner should honour. Values are only held.</summary>
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
    }

    /// <summary>
    /// Holds font and colours for one visual element. Owners listen to Changed to apply the values
    /// where the underlying Windows Forms control has a matching property.
    /// </summary>
    public class AppearanceObject
    {
        private Font font;
        private Color backColor = Color.Empty;
        private Color backColor2 = Color.Empty;
        private Color foreColor = Color.Empty;
        private Color borderColor = Color.Empty;
        private readonly AppearanceOptions options = new AppearanceOptions();

        internal event EventHandler Changed;

        public Font Font
        {
            get { return font; }
            set { font = value; OnChanged(); }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; OnChanged(); }
        }

        /// <summary>Second colour of a gradient; held only (no gradients are drawn).</summary>
        public Color BackColor2
        {
            get { return backColor2; }
            set { backColor2 = value; OnChanged(); }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; OnChanged(); }
        }

        /// <summary>Held only; no borders are drawn.</summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; OnChanged(); }
        }

        public AppearanceOptions Options
        {
            get { return options; }
        }

        private void OnChanged()
        {
            EventHandler handler = Changed;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>Shows tool tips for controls; backed by a Windows Forms ToolTip.</summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip toolTip = new ToolTip();

        public void SetToolTip(Control control, string text)
        {
            if (control != null)
            {
                toolTip.SetToolTip(control, text);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
