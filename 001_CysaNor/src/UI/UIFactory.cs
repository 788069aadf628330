/*
 * Builds one UI control from a Bind record, as an ASP.NET web control or a Windows Forms control
 * depending on the view type. The shorter GetControl overloads pass -1 for any project, object or
 * user id they lack, and later code reads -1 as "don't filter by this id". Each builder switches
 * on the DeControlType string and copies caption, size and behaviour flags from the bind onto the
 * new control. Foreign-key binds build a CriteriaDTO and load rows through pModelProxy.GetFromSQL
 * to fill list data. A type string that matches no case ends in an exception, and the control's ID
 * or Name is finally taken from NmControl.
 */
using System;
using System.Data;
using CysaNor.Entity.Core;
using CysaNor.IView;
using CysaNor.Model;
using UIDesktop = CysaNor.UI.Desktop.Controls;
using UIWeb = CysaNor.UI.Web.Controls;
using CysaNor.UI.Desktop.Controls;
using System.Web.UI;
using CysaNor.Util;
using CysaNor.DAL;
using ComboBox = CysaNor.UI.Desktop.Controls.ComboBox;
using System.Xml;

namespace CysaNor.UI
{
    internal class UIFactory
    {
        #region Public Methods

        /// <summary>
        /// Passes -1 as the object id, so the project, object and user ids all end up as -1.
        /// </summary>
        public static Object GetControl(ViewType pViewType, Bind pBind, IModelProxy pModelProxy)
        {
            return UIFactory.GetControl(pViewType,pBind, pModelProxy, -1);
        }

        public static Object GetControl(ViewType pViewType, Bind pBind, IModelProxy pModelProxy, Int32 pIdObject)
        {
            return UIFactory.GetControl(pViewType, pBind, pModelProxy, -1, pIdObject, -1);
        }

        /// <summary>
        /// Only the web builder gets the object and user ids; the desktop builder filters by
        /// project alone.
        /// </summary>
        public static Object GetControl(ViewType pViewType, Bind pBind, IModelProxy pModelProxy, Int32 pIdProject, Int32 pIdObject, Int32 pIdUserLogged)
        {
            Object lReturn = null;

            switch (pViewType)
            {
                case ViewType.Web :
                    lReturn = GetControlWeb(pBind, pModelProxy, pIdProject, pIdObject, pIdUserLogged);
                    break;
                case ViewType.Desktop :
                    lReturn = GetControlDesktop(pBind,pModelProxy, pIdProject);
                    break;
            }

            // A view type other than Web or Desktop leaves lReturn null and is reported here.
            if (lReturn == null)
                throw new Exception("Erro GetControl, verifique o DeControlType:" + pBind.DeControlType + ". Deve conter  CysaNor.UI.Web.Controls ou CysaNor.UI.ViewType.Controls. ");

            return lReturn;
        }    

        /// <summary>
        /// Takes one of two routes. If DeControlType starts with "LoadUserControl:", a user control
        /// is loaded through the current page. Otherwise the fixed type strings below map to the
        /// project's web controls, each with its own set of copied bind properties.
        /// </summary>
        private static Object GetControlWeb(Bind pBind, IModelProxy pModelProxy, Int32 pIdProject, Int32 pIdObject, Int32 pIdUserLogged)
        {
            Object lReturn = null;

            if (pBind.DeControlType.StartsWith("LoadUserControl:"))
            {
                // Needs a live HTTP request whose handler is a Page implementing
                // IViewContainerForUserControlDynamic. The loaded control must implement
                // IViewUserControlDynamic, or the casts below throw InvalidCastException.
                System.Web.UI.Page lPage = (System.Web.UI.Page)System.Web.HttpContext.Current.Handler;
                // Replace strips every occurrence of the marker, so
                // "LoadUserControl:Controls/Item.ascx" becomes the path "Controls/Item.ascx".
                System.Web.UI.Control lUserControl = lPage.LoadControl(pBind.DeControlType.Replace("LoadUserControl:", ""));
                lUserControl.ID = pBind.NmControl;
                // The page's presenter is handed to the user control with the bind, so the control
                // and the page share one presenter.
                CysaNor.Presenter.PresenterBase lPresenterBase = ((IViewContainerForUserControlDynamic)lPage).PresenterBase;
                ((IViewUserControlDynamic)lUserControl).AttachPresenterAndBind(lPresenterBase, pBind);
                lReturn = lUserControl;
            }
            else
            {
                // After this switch every result is cast to WebControl to set SkinID to NmControl.
                // A type string with no case therefore fails there with a null reference.
                switch (pBind.DeControlType)
                {
                    case "CysaNor.UI.ViewType.Controls.Calendar":
                        lReturn = new UIWeb.Calendar();
                        ((UIWeb.Calendar)lReturn).Caption = pBind.DeCaption;

                        if (pBind.AllowUseExtraCheckbox)
                        {
                            ((UIWeb.Calendar)lReturn).CheckType = UIWeb.CheckType.UseFilter;
                        }

                        if (!String.IsNullOrEmpty(pBind.DeCaptionExtraCheckbox))
                        {
                            ((UIWeb.Calendar)lReturn).captionExtraCheckbox = pBind.DeCaptionExtraCheckbox;
                        }

                        ((UIWeb.Calendar)lReturn).Bind = pBind;
                        // AllowNull is assigned only when VlProperty is present; otherwise the
                        // calendar keeps its own default.
                        Boolean AllowNull = false;
                        if (pBind.VlProperty != null)
                        {
                            // VlProperty must hold an XmlNode array. Only a first node whose Value
                            // is exactly "1" turns AllowNull on, and any other value sets it to
                            // false.
                            XmlNode[] AllowNullArray = (XmlNode[])pBind.VlProperty;
                            if ("1".Equals(AllowNullArray[0].Value))
                            {
                                AllowNull = true;
                            }
                            ((UIWeb.Calendar)lReturn).AllowNull = AllowNull;
                        }
                        break;

                    case "CysaNor.UI.ViewType.Controls.CalendarGroup":
                        lReturn = new UIWeb.CalendarGroup();
                        ((UIWeb.CalendarGroup)lReturn).Caption = pBind.DeCaption;
                        ((UIWeb.CalendarGroup)lReturn).Bind = pBind;

                        if (pBind.AllowUseExtraCheckbox)
                        {
                            ((UIWeb.CalendarGroup)lReturn).CheckType = UIWeb.CheckType.UseFilter;
                        }
                        if (!String.IsNullOrEmpty(pBind.DeCaptionExtraCheckbox))
                        {
                            ((UIWeb.CalendarGroup)lReturn).captionExtraCheckbox = pBind.DeCaptionExtraCheckbox;
                        }

                        break;

                    case "CysaNor.UI.ViewType.Controls.CheckBox":
                        lReturn = new UIWeb.CheckBox();
                        ((UIWeb.CheckBox)lReturn).Text = pBind.DeCaption;
                        break;

                    case "CysaNor.UI.ViewType.Controls.ComboBox":
                        // The combo gets the bind, the proxy and all three ids, so it loads its
                        // own items instead of this factory querying for it.
                        lReturn = new UIWeb.ComboBox();
                        ((UIWeb.ComboBox)lReturn).SetControlProperties(pBind, pModelProxy, pIdProject, pIdObject, pIdUserLogged);
                        ((UIWeb.ComboBox)lReturn).Caption = pBind.DeCaption;
                        break;

                    case "CysaNor.UI.ViewType.Controls.FileUpload":
                        lReturn = new UIWeb.FileUpload();
                        ((UIWeb.FileUpload)lReturn).Caption = pBind.DeCaption;
                        break;

                    case "CysaNor.UI.ViewType.Controls.ListBox":
                        lReturn = new UIWeb.ListBox();
                        ((UIWeb.ListBox)lReturn).SetControlProperties(pBind,pModelProxy, pIdProject, pIdObject, pIdUserLogged);
                        ((UIWeb.ListBox)lReturn).Caption = pBind.DeCaption;
                        ((UIWeb.ListBox)lReturn).Height = 120;
                        ((UIWeb.ListBox)lReturn).Width = pBind.NuControlWidth;
                        break;

                    case "CysaNor.UI.ViewType.Controls.RadioButton":
                        lReturn = new UIWeb.RadioButton();
                        ((UIWeb.RadioButton)lReturn).Text = pBind.DeCaption;
                        break;

                    case "CysaNor.UI.ViewType.Controls.TextBox":

                        lReturn = new UIWeb.TextBox();

                        ((UIWeb.TextBox)lReturn).Caption = pBind.DeCaption;
                        ((UIWeb.TextBox)lReturn).Width = pBind.NuControlWidth;

                        if (pBind.AllowUseExtraCheckbox)
                        {
                            ((UIWeb.TextBox)lReturn).CheckType = UIWeb.CheckType.UseFilter;
                        }

                        if (!String.IsNullOrEmpty(pBind.DeCaptionExtraCheckbox))
                        {
                            ((UIWeb.TextBox)lReturn).captionExtraCheckbox = pBind.DeCaptionExtraCheckbox;
                        }

                        // Heights above 45 turn the box multiline at that height, so 60 gives a
                        // 60-pixel multiline box. A height of 45 or less keeps a single-line box
                        // at its default height.
                        if (pBind.NuControlHeigth > 45)
                        {
                            ((UIWeb.TextBox)lReturn).Height = pBind.NuControlHeigth;
                            ((UIWeb.TextBox)lReturn).TextMode = System.Web.UI.WebControls.TextBoxMode.MultiLine;
                        }
                        break;

                    case "CysaNor.UI.ViewType.Controls.LabelGroup":
                        lReturn = new UIWeb.LabelGroup();
                        ((UIWeb.LabelGroup)lReturn).Caption = pBind.DeCaption;
                        ((UIWeb.LabelGroup)lReturn).Width = pBind.NuControlWidth;
                        break;

                    case "CysaNor.UI.ViewType.Controls.Image":
                        // A plain ASP.NET Image rather than a project control, sized straight from
                        // the bind's width and height.
                        lReturn = new System.Web.UI.WebControls.Image();
                        ((System.Web.UI.WebControls.Image)lReturn).Width = pBind.NuControlWidth;
                        ((System.Web.UI.WebControls.Image)lReturn).Height = pBind.NuControlHeigth;
                        break;

                    case "CysaNor.UI.ViewType.Controls.Button":
                        // No caption is copied from the bind; the button only gets SkinID and ID
                        // from NmControl after the switch.
                        UIWeb.Button lButtonWeb = new UIWeb.Button();
                        lReturn = lButtonWeb;
                        break;

                    case "CysaNor.UI.ViewType.Controls.GridView":

                        // The returned object is the panel, which holds the caption label and the
                        // grid. Because the panel already has an ID, the NmControl fallback below
                        // does not replace "Panel_" plus NmControl.
                        System.Web.UI.WebControls.Panel lPanel = new System.Web.UI.WebControls.Panel();
                        lPanel.ID = "Panel_" + pBind.NmControl;                    
                        System.Web.UI.WebControls.GridView lGridView = new System.Web.UI.WebControls.GridView();
                        System.Web.UI.WebControls.Label lLabel = new System.Web.UI.WebControls.Label();
                        lLabel.ID = "Label_" + pBind.NmControl;
                        lLabel.SkinID = lLabel.ID;

                        // Only foreign-key binds give the grid an ID, a caption and data. Any
                        // other grid stays empty with a blank label.
                        if (pBind.IsForeignKey)
                        {                       
                            lGridView.ID = pBind.NmControl;                        

                            var lCriteriaDTO = new CriteriaDTO(pBind.NmForeignKeyTable, pBind.NmForeignKeyOrderBy);
                           
                            // Each filter is added only when the bind asks for it and, for the id
                            // filters, when the id is not the -1 placeholder. The active flag
                            // needs no id and adds IS_ACTIVE = 1.
                            if (pBind.MustFilterByIdProject && pIdProject != -1){
                                lCriteriaDTO.QueryDTOList.Add(new QueryDTO("ID_PROJECT",pIdProject));
                            };

                            if (pBind.MustFilterByIdObject && pIdObject != -1)
                            {
                                lCriteriaDTO.QueryDTOList.Add(new QueryDTO("ID_OBJECT_PARENT", pIdObject));
                            };

                            if (pBind.MustFilterByIdUserLogged && pIdUserLogged != -1)
                            {
                                lCriteriaDTO.QueryDTOList.Add(new QueryDTO("ID_USER_LOGGED", pIdUserLogged));
                            };

                            if (pBind.MustFilterByIsActive)
                            {
                                lCriteriaDTO.QueryDTOList.Add(new QueryDTO("IS_ACTIVE", 1));
                            };
                            
                            lLabel.Text = pBind.DeCaption;
                            DataTable lDataTable = pModelProxy.GetFromSQL(lCriteriaDTO);
                            // The result's first column is removed before it becomes the grid's
                            // data source, so it never shows as a grid column.
                            lDataTable.Columns.RemoveAt(0);
                            lGridView.DataSource = lDataTable; 
                        }

                        lGridView.Width = pBind.NuControlWidth;
                        lGridView.Font.Bold = true;
                        lGridView.SkinID = pBind.NmControl;

                        lPanel.BackColor = System.Drawing.Color.WhiteSmoke;                    
                        lPanel.Width = pBind.NuControlWidth;
                        lPanel.Controls.Add(lLabel);
                        lPanel.Controls.Add(lGridView);

                        lReturn = lPanel;

                        break;
                }
                ((System.Web.UI.WebControls.WebControl)lReturn).SkinID = pBind.NmControl;
            }

            // Fills the ID only where the builder left none, so the GridView panel and any loaded
            // user control keep the IDs they already have.
            if (String.IsNullOrEmpty(((Control)lReturn).ID))
                ((Control)lReturn).ID = pBind.NmControl;

            return lReturn;
        }

        /// <summary>
        /// Unlike the web path, only the project id can filter foreign-key queries here. Every
        /// built control also gets its Name from NmControl.
        /// </summary>
        private static Object GetControlDesktop(Bind pBind,IModelProxy pModelProxy , Int32 pIdProject)
        {
            Object lReturn = null;
            switch (pBind.DeControlType)
            {
                case "CysaNor.UI.ViewType.Controls.CheckBox":
                    lReturn = new UIDesktop.CheckBox(){ Text = pBind.DeCaption, 
                                                        Width =  pBind.NuControlWidth, 
                                                        NmControlParent = pBind.NmControlParent, 
                                                        MustBlockEditData=pBind.MustBlockEditData};
                    break;
                case "CysaNor.UI.ViewType.Controls.ComboBox":
                case "CysaNor.UI.ViewType.Controls.ComboBoxDropDown":
                    // Two type strings share this builder. "ComboBox" is a fixed drop-down list.
                    // "ComboBoxDropDown" is editable, with suggest-append autocomplete limited to
                    // items in the list.
                    var lComboBox = new UIDesktop.ComboBox();

                    if (pBind.DeControlType == "CysaNor.UI.ViewType.Controls.ComboBox")
                    {
                        lComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                    }
                    else {                      
                        lComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                        lComboBox.AutocompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
                        lComboBox.RestrictToDropDownList = true;
                    }

                    lComboBox.Caption = pBind.DeCaption;
                    lComboBox.Width = pBind.NuControlWidth;
                    lComboBox.NmControlParent = pBind.NmControlParent;
                    lComboBox.MustBlockEditData = pBind.MustBlockEditData;

                    // A combo whose editing is blocked is also marked
                    // PreventChangeEnableOnRecursiveMode.
                    if (pBind.MustBlockEditData)
                        lComboBox.PreventChangeEnableOnRecursiveMode = true;

                    // Only the plain ComboBox loads foreign-key rows. A ComboBoxDropDown gets no
                    // data source here.
                    if (pBind.IsForeignKey && pBind.DeControlType == "CysaNor.UI.ViewType.Controls.ComboBox")
                    {
                        lComboBox.DisplayMember = pBind.NmForeignKeyDataTextField;
                        lComboBox.ValueMember = pBind.NmForeignKeyDataValueField;

                        var lCriteriaDTO = new CriteriaDTO(pBind.NmForeignKeyTable, false, pBind.NmForeignKeyOrderBy);
                        
                        if (pBind.MustFilterByIdProject && pIdProject != -1)
                        {                            
                            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("ID_PROJECT", pIdProject));
                        };

                        // Only the combo sets AddBlankItem on its criteria; the list box query
                        // below does not.
                        lCriteriaDTO.AddBlankItem = true;

                        lComboBox.DataSource =  pModelProxy.GetFromSQL(lCriteriaDTO);
                    }

                    lReturn = lComboBox;

                    break;
                case "CysaNor.UI.ViewType.Controls.DateTimePicker":
                    lReturn = new UIDesktop.DateTimePicker(){Caption = pBind.DeCaption};
                    break;
                case "CysaNor.UI.ViewType.Controls.ListBox":
                case "CysaNor.UI.ViewType.Controls.ListBoxDropDown":
                    var lListBox = new UIDesktop.ListBox();

                    // As with combos, only the plain ListBox type string loads foreign-key rows.
                    // ListBoxDropDown gets no data.
                    if (pBind.IsForeignKey && pBind.DeControlType == "CysaNor.UI.ViewType.Controls.ListBox")
                    {
                        lListBox.DisplayMember = pBind.NmForeignKeyDataTextField;
                        lListBox.ValueMember = pBind.NmForeignKeyDataValueField;

                        var lCriteriaDTO = new CriteriaDTO(pBind.NmForeignKeyTable, false, pBind.NmForeignKeyOrderBy);

                        if (pBind.MustFilterByIdProject && pIdProject != -1)
                        {
                            lCriteriaDTO.QueryDTOList.Add(new QueryDTO("ID_PROJECT", pIdProject));
                        };

                        lListBox.DataSource = pModelProxy.GetFromSQL(lCriteriaDTO);
                    }

                    lListBox.Caption = pBind.DeCaption;
                    lListBox.Width = pBind.NuControlWidth;

                    // Binding to the "SelectedValues" property allows extended multi-select;
                    // binding to any other property allows only one selection.
                    if (pBind.NmControlProperty == "SelectedValues")
                        lListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
                    else
                        lListBox.SelectionMode = System.Windows.Forms.SelectionMode.One;                 
                    lReturn = lListBox;
                    break;
                case "CysaNor.UI.ViewType.Controls.MaskedTextBox":
                    var lMaskedTextBox = new UIDesktop.MaskedTextBox();
                    lMaskedTextBox.Caption = pBind.DeCaption;
                    lMaskedTextBox.Width = pBind.NuControlWidth;
                    lMaskedTextBox.MustBlockEditData = pBind.MustBlockEditData;
                    lMaskedTextBox.NmControlParent = pBind.NmControlParent;

                    if (pBind.MustBlockEditData)
                        lMaskedTextBox.PreventChangeEnableOnRecursiveMode = true;

                    // The height never goes below 35: a bind height of 20 gives 35, and 50 gives
                    // 50.
                    if(pBind.NuControlHeigth > 35)
                        lMaskedTextBox.Height = pBind.NuControlHeigth;
                    else
                        lMaskedTextBox.Height = 35;

                    // MaxLength is copied even when it is zero or negative. The TextBox builder
                    // below copies it only when it is positive.
                    lMaskedTextBox.MaxLength = pBind.MaxLength;
                    lMaskedTextBox.AvailableCharacters = pBind.AvailableCharacters;
                    lMaskedTextBox.AvailableCharactersExpression = pBind.AvailableCharactersExpression;
                    lMaskedTextBox.Mask = pBind.Mask;
                    lMaskedTextBox.NmCryptoEngine = pBind.NmCryptoEngine;

                    lMaskedTextBox.MustSuppressSpecialKeys = pBind.MustSuppressSpecialKeys;
                    lMaskedTextBox.MustTabMaxLength = pBind.MustTabMaxLength; 
                    
                    lReturn = lMaskedTextBox;
                    break;
                case "CysaNor.UI.ViewType.Controls.RadioButton":
                    lReturn = new UIDesktop.RadioButton();
                    break;
                case "CysaNor.UI.ViewType.Controls.TextBox":
                    var lTextBox = new UIDesktop.TextBox();

                    lTextBox.Caption = pBind.DeCaption;
                    lTextBox.MustBlockEditData = pBind.MustBlockEditData;
                    lTextBox.Width = pBind.NuControlWidth;
                    lTextBox.NmControlParent = pBind.NmControlParent;

                    if (pBind.MustBlockEditData)
                        lTextBox.PreventChangeEnableOnRecursiveMode = true;

                    // A MaxLength of zero or less leaves the text box's own default limit in
                    // place.
                    if (pBind.MaxLength > 0)
                        lTextBox.MaxLength = pBind.MaxLength;

                    // Same 35-pixel minimum height as the masked text box.
                    if (pBind.NuControlHeigth > 35)
                        lTextBox.Height = pBind.NuControlHeigth;
                    else
                        lTextBox.Height = 35;

                    lTextBox.AvailableCharacters = pBind.AvailableCharacters;
                    lTextBox.AvailableCharactersExpression = pBind.AvailableCharactersExpression;
                    lTextBox.NmCryptoEngine = pBind.NmCryptoEngine;                   
                    lReturn = lTextBox;
                    break;
                case "CysaNor.UI.ViewType.Controls.CalendarGroup":
                    lReturn = new UIDesktop.CalendarGroup();
                    ((UIDesktop.CalendarGroup)lReturn).Caption = pBind.DeCaption;
                    break;
                case "CysaNor.UI.ViewType.Controls.Button":

                    // Buttons are sized straight from the bind's width and height with no minimum.
                    // Unlike the other controls, PreventChangeEnableOnRecursiveMode is copied from
                    // the bind instead of being derived from MustBlockEditData.
                    var lButton = new UIDesktop.Button();
                    lButton.Text = pBind.DeCaption;
                    lButton.Size = new System.Drawing.Size(pBind.NuControlWidth, pBind.NuControlHeigth);
                    lButton.NmControlParent = pBind.NmControlParent;
                    
                    lButton.BindType = BindType.None;

                    lButton.Bold = false;
                    lButton.BorderSize = 1;
                    lButton.ButtonFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    lButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    lButton.MustBlockEditData = pBind.MustBlockEditData;

                    lButton.PreventChangeEnableOnRecursiveMode = pBind.PreventChangeEnableOnRecursiveMode;

                    lReturn = lButton;
                    break;
                case "CysaNor.UI.ViewType.Controls.Label":
                    var lLabel = new UIDesktop.Label();
                    lLabel.Text = pBind.DeCaption;
                    lLabel.Size = new System.Drawing.Size(pBind.NuControlWidth, pBind.NuControlHeigth);
                    lLabel.NmControlParent = pBind.NmControlParent;

                    lLabel.BindType = BindType.None;

                    // A control name ending in "__TH" gets a bold 8-point font on a grey
                    // background and sets MustHideExceptionIfNotInBindList. Any other label gets a
                    // regular 8.25-point font.
                    if (pBind.NmControl.ToStringOrEmpty().EndsWith("__TH"))
                    {
                        lLabel.MustHideExceptionIfNotInBindList = true;
                        lLabel.LabelFont = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, lLabel.Font.Unit);
                        lLabel.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
                    }
                    else
                    {
                        lLabel.Bold = false;
                        lLabel.LabelFont = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    }

                    lLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    lReturn = lLabel;
                    break;
            }

            // A type string that matches no case leaves lReturn null, and it is checked here with
            // a message giving the type and the bind id.
            CysaNor.Util.ExceptionUtil.ThrowExceptionIfNull(lReturn, " control type not found " + pBind.DeControlType + " Id bind: " + pBind.IdBind);

            ((System.Windows.Forms.Control)lReturn).Name = pBind.NmControl;

            return lReturn;
        }
        #endregion
    }
}
