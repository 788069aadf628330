using System;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using DevExpress.Web.ASPxEditors;
using CysaNor.Constants;
using CysaNor.DTO;
using CysaNor.Entity.Core;
using CysaNor.UI;
using CysaNor.UI.Web.Controls;
using CysaNor.UI.Common;
using CysaNor.Web;
using CysaNor.UI.Common.Interfaces;

namespace CysaNor.UI.Web.Controls
{
  /// <summary>
  /// Controle composto do framework, radioButton personalizado.
  /// </summary>
  [ToolboxData("<{0}:RadioButton runat=\"server\"> </{0}:RadioButton>")]
  public class RadioButton : CompositeControlBase, IRadioButton
  {
    /// <summary>
    /// Created in CreateChildControls. The properties call EnsureChildControls before using it.
    /// </summary>
    private System.Web.UI.WebControls.RadioButton rdbComposite;

    /// <summary>
    /// Propriedade que determina se o texto está em negrito
    /// </summary>
    [Description("Se é negrito.")]
    [Category("BRIVALOR")]
    [Bindable(true)]
    public bool Bold
    {
      get
      {
        EnsureChildControls();
        return this.rdbComposite.Font.Bold;
      }
      set
      {
        EnsureChildControls();
        this.rdbComposite.Font.Bold = value;
      }
    }

    /// <summary>
    /// Propriedade que determina se o texto está sublinhado
    /// </summary>
    [Description("Se é sublinhado.")]
    [Category("BRIVALOR")]
    [Bindable(true)]
    public bool Underline
    {
      get
      {
        EnsureChildControls();
        return this.rdbComposite.Font.Underline;
      }
      set
      {
        EnsureChildControls();
        this.rdbComposite.Font.Underline = value;
      }
    }

    /// <summary>
    /// Propriedade que determina se o controle utiliza Autopostback.
    /// </summary>
    [Category("BRIVALOR")]
    [Description("Se o RadioButton é AutoPostBack.")]
    [Bindable(true)]
    public bool AutoPostBack
    {
      get
      {
        EnsureChildControls();

        return this.rdbComposite.AutoPostBack;
      }
      set
      {
        EnsureChildControls();
        this.rdbComposite.AutoPostBack = value;
      }
    }

    /// <summary>
    /// Propriedade que determina se o RadioButton está selecionado.
    /// </summary>
    [Description("Se o RadioButton está selecionado.")]
    [Bindable(true)]
    [Category("BRIVALOR")]
    public bool Checked
    {
      get
      {
        EnsureChildControls();

        return this.rdbComposite.Checked;
      }
      set
      {
        EnsureChildControls();
        this.rdbComposite.Checked = value;
      }
    }

    /// <summary>
    /// Propriedade que determina o texto do RadioButton.
    /// </summary>
    [Category("BRIVALOR")]
    [Description("Texto do RadioButton.")]
    [Bindable(true)]
    public string Text
    {
      get
      {
        EnsureChildControls();

        return this.rdbComposite.Text;
      }
      set
      {
        EnsureChildControls();

        this.rdbComposite.Text = value;
      }
    }

    /// <summary>
    /// Método que inicializa os objetos contidos no controle.
    /// </summary>
    protected override void CreateChildControls()
    {
      // Clearing first keeps a rebuild from leaving a duplicate "radioButton" ID.
      this.Controls.Clear();

      this.rdbComposite = new System.Web.UI.WebControls.RadioButton();
      this.rdbComposite.ID = "radioButton";
      // The inner control's event is forwarded as this control's CheckedChanged, with this control
      // as sender and empty args.
      this.rdbComposite.CheckedChanged += new EventHandler(rdbComposite_CheckedChanged);

      this.Controls.Add(this.rdbComposite);
    }

    /// <summary>
    /// Método que desenha o controle.
    /// </summary>
    /// <param name="writer">Classe do ASP.Net que faz a renderização.</param>
    protected override void Render(HtmlTextWriter writer)
    {
      // Adiciona o estilo do controle.
      this.AddAttributesToRender(writer);

      // Inicializa a tabela.
      writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "1", false);
      // Only the inner radio button is rendered, inside a one-cell table. Other children would not
      // be rendered.
      writer.RenderBeginTag(HtmlTextWriterTag.Table);
      // <TABLE>

      writer.RenderBeginTag(HtmlTextWriterTag.Tr);
      // <TR>

      writer.RenderBeginTag(HtmlTextWriterTag.Td);
      // <TD>

      rdbComposite.RenderControl(writer);
      // System.Web.UI.WebControls.RadioButton

      writer.RenderEndTag();
      // </TD>

      // Fecha as tags.
      writer.RenderEndTag();
      // </TR>
      writer.RenderEndTag();
      // </TABLE>
    }

    [Category("BrivalorCRM")]
    public event EventHandler CheckedChanged
    {
      add
      {
        this.Events.AddHandler(EventCheckedChanged, value);
      }
      remove
      {
        this.Events.RemoveHandler(EventCheckedChanged, value);
      }
    }

    protected virtual void OnCheckedChanged(EventArgs e)
    {
      EventHandler handler = (EventHandler)this.Events[EventCheckedChanged];
      if (handler != null)
        handler(this, e);
    }

    private void rdbComposite_CheckedChanged(object sender, EventArgs e)
    {
      OnCheckedChanged(EventArgs.Empty);
    }

    /// <summary>
    /// A static key shared by all instances, used as the lookup key in each control's own Events
    /// list.
    /// </summary>
    private static readonly object EventCheckedChanged = new object();
  }
}
