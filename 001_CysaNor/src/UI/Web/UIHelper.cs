using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using CysaNor.UI.Web.Controls;
using TextBox = System.Web.UI.WebControls.TextBox;
using ListBox = System.Web.UI.WebControls.ListBox;
using CheckBox = System.Web.UI.WebControls.CheckBox;
using RadioButton = System.Web.UI.WebControls.RadioButton;
using CysaNor.Util;
using DevExpress.Web.ASPxEditors;
using DevExpress.Web.ASPxGridView;
using System.Data;
using System.Text;
using System.Reflection;

namespace CysaNor.UI.Web
{
    public class UIHelper
    {

        /// <summary>
        /// Walks the whole control tree depth-first and resets each recognised input to its empty
        /// state; controls of other types are left as they are but their children are still
        /// visited.
        /// </summary>
        public static void ClearControls(Control pControl)
        {
            foreach (Control cntr in pControl.Controls)
            {
                if (cntr is TextBox)
                {
                    ((TextBox)cntr).Text = "";
                }
                else if (cntr is LabelGroup)
                {
                    ((LabelGroup)cntr).Text = "";
                }
                else if (cntr is DropDownList)
                {
                    ((DropDownList)cntr).SelectedIndex = -1;
                }
                else if (cntr is ListBox)
                {
                    ((ListBox)cntr).SelectedIndex = -1;
                }
                else if (cntr is RadioButtonList)
                {
                    ((RadioButtonList)cntr).SelectedIndex = -1;
                }
                else if (cntr is CheckBox)
                {
                    ((CheckBox)cntr).Checked = false;
                }
                else if (cntr is RadioButton)
                {
                    ((RadioButton)cntr).Checked = false;
                }                
                // Recursion runs for every control with children, including ones already reset
                // above, so inputs nested inside a matched control are cleared too.
                if (cntr.Controls.Count > 0)
                {
                    ClearControls(cntr);
                }
            }
        }

        /// <summary>
        /// Sets Enabled on each recognised input type anywhere below pControl; a Panel is switched
        /// only when its ID is exactly "pnlGroupEnable", so other panels keep their own state.
        /// </summary>
        public static void EnableControls(Control pControl, bool pEnabled)
        {
            foreach (Control cntr in pControl.Controls)
            {
                if (cntr is TextBox) { ((TextBox)cntr).Enabled = pEnabled; }
                else if (cntr is DropDownList) { ((DropDownList)cntr).Enabled = pEnabled; }
                else if (cntr is ListBox) { ((ListBox)cntr).Enabled = pEnabled; }
                else if (cntr is RadioButtonList) { ((RadioButtonList)cntr).Enabled = pEnabled; }
                else if (cntr is CheckBox) { ((CheckBox)cntr).Enabled = pEnabled; }
                else if (cntr is RadioButton) { ((RadioButton)cntr).Enabled = pEnabled; }
                else if (cntr is ASPxDateEdit) { ((ASPxDateEdit)cntr).Enabled = pEnabled; }
                else if (cntr is Panel && cntr.ID == "pnlGroupEnable") { ((Panel)cntr).Enabled = pEnabled; }
                else if (cntr is System.Web.UI.WebControls.FileUpload) { ((System.Web.UI.WebControls.FileUpload)cntr).Enabled = pEnabled; }
                else if (cntr is ASPxGridView) { ((ASPxGridView)cntr).Enabled = pEnabled; }
                
                // Descends even into a panel that was just disabled, so its children receive the
                // same flag individually.
                if (cntr.Controls.Count > 0)
                {
                    EnableControls(cntr, pEnabled);
                }
            }
        }

        /// <summary>
        /// Only TextBox controls change; every other type is left untouched, though its children
        /// are still searched.
        /// </summary>
        public static void ReadOnlyControls(Control pControl, bool pReadOnly)
        {
            foreach (Control cntr in pControl.Controls)
            {
                if (cntr is TextBox)
                {
                    ((TextBox)cntr).ReadOnly = pReadOnly;
                }

                if (cntr.Controls.Count > 0)
                {
                    ReadOnlyControls(cntr, pReadOnly);
                }
            }
        }

        /// <summary>
        /// Appends IDs with no separator in depth-first order, and a null ID appends nothing.
        /// </summary>
        public static void GetControlsID(Control pControl, StringBuilder pSbIds)
        {
            foreach (Control cntr in pControl.Controls)
            {
                pSbIds.Append(cntr.ID);
                if (cntr.Controls.Count > 0)
                {
                    GetControlsID(cntr, pSbIds);
                }
            }
        }

        /// <summary>
        /// Depth-first search that returns the first control whose ID equals pId, checking each
        /// level before its children; the result is null when nothing matches.
        /// </summary>
        public static Control GetControlByID(Control pControl, string pId)
        {
            Control cntrByID = null;

            foreach (Control cntr in pControl.Controls)
            {
                if (cntr.ID == pId)
                {
                    // The cast to CompositeControlBase returns the same object as the line below,
                    // so both branches yield the matched control.
                    if(cntr is CompositeControlBase) return (CompositeControlBase)cntr; 
                    return cntr;
                }

                if (cntr.Controls.Count > 0)
                {
                    cntrByID = GetControlByID(cntr, pId);
                    if (cntrByID != null) return cntrByID;
                }
            }

            return null;
        }

        /// <summary>
        /// Joins the values of the selected items with ", ", optionally inside " ( " and " ) ".
        /// With values 3 and 7 selected and parentheses on, the text before trimming is " ( 3, 7,
        /// ) ".
        /// </summary>
        public static string GetSelectdIds(ListItemCollection pListItemCollection, bool pAppendParenthesis)
        {
            bool found = false;
            StringBuilder selectedValuesString = new StringBuilder();

            if (pAppendParenthesis)
                selectedValuesString.Append( " ( ");

            foreach (ListItem item in pListItemCollection)
            {
                if (item.Selected)
                {
                    selectedValuesString.Append(item.Value + ", ");
                    if(!found){
                        found = true;                    
                    }
                }
            }

            if (pAppendParenthesis)
                selectedValuesString.Append(" ) ");

            // When nothing is selected the result is an empty string, even if parentheses were
            // requested.
            if (found)
            {
                return selectedValuesString.GetWithOutLastComma();
            }
            return "";
        }

        public static void BindComboBox(CysaNor.UI.Web.Controls.ComboBox pComboBox, DataTable pDataTable, string pDataValueField, string pDataTextField)
        {
            pComboBox.DataSource = pDataTable;
            pComboBox.DataValueField = pDataValueField;
            pComboBox.DataTextField = pDataTextField;
            pComboBox.DataBind();
        }

        public static void BindListBox(CysaNor.UI.Web.Controls.ListBox pListBox, DataTable pDataTable, string pDataValueField, string pDataTextField)
        {
            pListBox.DataSource = pDataTable;
            pListBox.DataValueField = pDataValueField;
            pListBox.DataTextField = pDataTextField;
            pListBox.DataBind();
        }

        /// <summary>
        /// Picks the property from the first three letters of the control ID: "cmb" maps to
        /// SelectedValue, "chk" to Checked, and anything else to Text. An ID shorter than three
        /// characters makes Substring throw.
        /// </summary>
        public static void SetPropertyDefaultValue(object pContainer, string pNmControl, object pValue)
        {
            string nmProperty;

            switch (pNmControl.Substring(0, 3))
            {
                case "cmb":
                    nmProperty = "SelectedValue";
                    break;
                case "chk":
                    nmProperty = "Checked";
                    break;
                case "txt":
                    nmProperty = "Text";
                    break;
                default:
                    nmProperty = "Text";
                    break;
            }

            SetPropertyValue(pContainer, pNmControl, nmProperty, pValue);
        }

        /// <summary>
        /// pContainer must be a Page; the control is searched under its Form. A missing control or
        /// property ends in a NullReferenceException, not a silent no-op.
        /// </summary>
        public static void SetPropertyValue(object pContainer, string pNmControl,string pNmProperty, object pValue){           
            Control cntr = GetControlByID(((Page)pContainer).Form,pNmControl);
            Type type = cntr.GetType();
            PropertyInfo pInfo = type.GetProperty(pNmProperty);
            // A new DataSource has no effect until DataBind runs, so the bind step must stay after
            // the assignment.
            pInfo.SetValue(cntr, pValue, null);
            //Tem que fazer um binddata no controle na propriedade DataSource
            if (pNmProperty == "DataSource")
            {
                (cntr as WebControl).DataBind();
            }
        }

        public static void SetPropertyValue(WebControl pWebControl, string pNmProperty, object pValue)
        {
            Control cntr = pWebControl;
            Type type = cntr.GetType();
            PropertyInfo pInfo = type.GetProperty(pNmProperty);
            pInfo.SetValue(cntr, pValue, null);
        }

        public static object GetPropertyValueFromControl(object pContainer, string pNmControl, string pNmProperty)
        {
            Control cntr = GetControlByID(((Page)pContainer).Form, pNmControl);                        
            // Only public instance properties are matched, so static properties with the same name
            // are ignored.
            PropertyInfo pInfo = cntr.GetType().GetProperty(pNmProperty, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
            return pInfo.GetValue(cntr, null);
        }

        public static object GetPropertyDefaultValueFromControl(object pContainer, string pNmControl)
        {
            string nmProperty;

            switch (pNmControl.Substring(0, 3))
            {
                case "cmb":
                    nmProperty = "SelectedValue";
                    break;
                case "chk":
                    nmProperty = "Checked";
                    break;
                case "txt":
                    nmProperty = "Text";
                    break;
                default:
                    nmProperty = "Text";
                    break;
            }

            return GetPropertyValueFromControl(pContainer, pNmControl, nmProperty);
        }

        /// <summary>
        /// Expects "control.property", as in "txtName.Text". Anything after a second dot is
        /// ignored, and having no dot makes the index [1] throw.
        /// </summary>
        public static object GetPropertyValueFromControl(object pContainer, string pNmControlDotNmProperty)
        {
            string[] arrNmControlDotNmProperty = pNmControlDotNmProperty.Split(new char[]{'.'});
            string nmControl = arrNmControlDotNmProperty[0];
            string nmProperty = arrNmControlDotNmProperty[1];
            return GetPropertyValueFromControl(pContainer, nmControl, nmProperty);
        }

        public static void SetPropertyValue(object pContainer, string pNmControlDotNmProperty, object pValue)
        {
            string[] arrNmControlDotNmProperty = pNmControlDotNmProperty.Split(new char[] { '.' });
            string nmControl = arrNmControlDotNmProperty[0];
            string nmProperty = arrNmControlDotNmProperty[1];
            SetPropertyValue(pContainer, nmControl, nmProperty, pValue);
        }
    }
}
