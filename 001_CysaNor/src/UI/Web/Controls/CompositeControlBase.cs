/*
 * Supplies a common base for composite web controls: an ID exposed to the designer, focus-colour
 * settings, and a RecreateChildControls that only makes sure the child controls exist.
 */
using CysaNor.Entity.Core;
using CysaNor.Model;
using CysaNor.UI.Common.Interfaces;
using System.Drawing;

namespace CysaNor.UI.Web.Controls
{
    public class CompositeControlBase : System.Web.UI.WebControls.CompositeControl, IControl
    {
        #region Properties

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Description("ID do Composite Control.")]
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Category("BRIVALOR")]
        public override string ID
        {
            get { return base.ID; }
            set { base.ID = value; }
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Category("BRIVALOR")]
        [System.ComponentModel.Description("Para qual cor que irá mudar o componente quando ele estiver com foco.")]
        [System.ComponentModel.DefaultValue("255; 255; 128")]
        public Color FocusColor
        {
            // DefaultValue guides only the designer and serialization; the auto-property itself
            // starts as Color.Empty.
            get;
            set;
        }

        [System.ComponentModel.Bindable(true)]
        [System.ComponentModel.Description("Se deve mudar a cor quando o componente estiver com foco.")]
        [System.ComponentModel.Category("BRIVALOR")]
        [System.ComponentModel.DefaultValue(true)]
        public bool ChangeColorOnFocus
        {
            // Starts as false, because DefaultValue(true) does not set the value.
            get;
            set;
        }

        #endregion

        #region Methods
        protected override void RecreateChildControls()
        {
            // The base version marks the children as not created and rebuilds them; this one only
            // builds them when absent, so existing children keep their state.
            this.EnsureChildControls();
        }
        #endregion
    }
}
