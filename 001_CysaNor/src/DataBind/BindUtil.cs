/*
 * Static reflection helpers that move values between controls, model objects, DataRow columns and
 * Bind descriptors, shaping each value by the Bind's DbType. Callers resolve the PropertyInfo
 * objects first, with GetProperty on the model side, and pass them in. The helpers then read one
 * side with GetValue and write the other with SetValue. Values going to a control become display
 * forms such as culture-formatted dates, empty strings or -1 placeholders, while values coming
 * back go through GetTransformedValue. SetBindControlValues decides, from a Bind's key flags and
 * DbType, which control type, name and property the Bind targets.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Web.UI;
using DevExpress.XtraEditors;
using CysaNor.Entity.Core;
using System.Data;
using CysaNor.Util;
using CysaNor.UI.Desktop;
using System.Data.SqlClient;
using DevExpress.XtraGrid.Columns;
using CysaNor.UI.Desktop.Forms;
using CysaNor.DTO;
using DevExpress.XtraGrid.Views.Layout.ViewInfo;
using System.ServiceModel;
using DevExpress.XtraGrid.Views.Layout;
using System.Diagnostics;
using System.Threading;

namespace CysaNor.DataBind
{
    public class BindUtil
    {
        /// <summary>
        /// A null object gives null. Otherwise it looks up a public instance property by exact name
        /// and passes the result to ExceptionUtil.ThrowExceptionIfNull, with a message naming the
        /// object's type and the property.
        /// </summary>
        public static PropertyInfo GetProperty(object pObject, string pNmProperty)
        {
            PropertyInfo myProp;

            if (pObject == null)
            {
                return null;
            }
            else
            {
                myProp = pObject.GetType().GetProperty(pNmProperty, BindingFlags.Public | BindingFlags.Instance);

                ExceptionUtil.ThrowExceptionIfNull(myProp, String.Format(" Object {0}  property {1} not found", pObject.GetType(), pNmProperty));

                return myProp;
            }
        }

        /// <summary>
        /// Empty value for the bind: 0 for a one-level nested object, false for Boolean and "" for
        /// anything else. The nested check is tested before DbType, so a nested Boolean bind gets
        /// 0.
        /// </summary>
        public static void BindClearValueToControl(Bind pBind, object pCurrentControl, PropertyInfo pPropertyControl)
        {
            object vlPropertyControl = null;

            if (pBind.BindType == BindType.NestedObjectOneLevel)
            {
                vlPropertyControl = 0;
            }
            else if (pBind.DbType == DbType.Boolean)
            {
                vlPropertyControl = false;
            }
            else
            {
                vlPropertyControl = "";
            }

            pPropertyControl.SetValue(pCurrentControl, vlPropertyControl, null);
        }

        /// <summary>
        /// Model property to control. Int32, Single and Double values become strings, dates and
        /// times become current-culture text, and a null becomes "" in these branches; other types
        /// pass unchanged. Any failure is rethrown as a plain Exception whose message holds the
        /// bind's property name, DbType, the original message, the stack trace and the inner
        /// exception text.
        /// </summary>
        public static void BindValueToControlWithORM(Bind pBind, object pCurrentControl, PropertyInfo pPropertyControl, object pCurrentObject, PropertyInfo pPropertyObject)
		{
            object vlPropertyControl = null;
            String deStackTrace;

            try
            {
                switch (pBind.DbType)
                {
                    case DbType.Double:
                    case DbType.Int32:
                    case DbType.Single:
                        // A nested bind without a model property shows empty text instead of
                        // reading a value.
                        if ((pBind.BindType == BindType.NestedObjectOneLevel) && (pPropertyObject == null))
                        {
                            vlPropertyControl = "";
                        }
                        else
                        {
                            vlPropertyControl = TypeUtil.IsNull(pPropertyObject.GetValue(pCurrentObject, null), "").ToString();
                        }
                        break;

                    case DbType.Date:
                    case DbType.DateTime:
                        {
                            if (pPropertyObject.GetValue(pCurrentObject, null) == null)
                            {
                                vlPropertyControl = "";
                            }
                            else
                            {
                                // Dates are formatted with the current culture's short date
                                // pattern, the one GetTransformedValue reads them back with.
                                vlPropertyControl = Convert.ToDateTime(pPropertyObject.GetValue(pCurrentObject, null)).ToString(Thread.CurrentThread.CurrentCulture.DateTimeFormat.ShortDatePattern);
                            }
                            break;
                        }
                    case DbType.Time:
                        {
                            if (pPropertyObject.GetValue(pCurrentObject, null) == null)
                            {
                                vlPropertyControl = "";
                            }
                            else
                            {

                                // Times use the current culture's long time pattern; only the time
                                // part of the stored DateTime reaches the control.
                                vlPropertyControl = Convert.ToDateTime(pPropertyObject.GetValue(pCurrentObject, null)).ToString(Thread.CurrentThread.CurrentCulture.DateTimeFormat.LongTimePattern);
                            }
                            break;
                        }
                    default:
                        vlPropertyControl = pPropertyObject.GetValue(pCurrentObject, null);
                        break;
                }

                if (((pBind.BindType != BindType.NestedObjectOneLevel) && (!pBind.IsForeignKey)) || ((pBind.BindType == BindType.NestedObjectOneLevel) || (pBind.IsForeignKey)))
                {
                    // For nested and foreign-key binds, a value whose string form is empty is
                    // replaced with "" for String and with -1 for any other DbType; for example, a
                    // null foreign-key id is set as -1.
                    if ((pBind.BindType == BindType.NestedObjectOneLevel) || (pBind.IsForeignKey))
                    {
                        if (TypeUtil.IsNull(vlPropertyControl, "").ToString() == "")
                        {
                            if (pBind.DbType == DbType.String)
                            {
                                vlPropertyControl = "";
                            }
                            else
                            {
                                vlPropertyControl = -1;
                            }
                        }
                    }

                    pPropertyControl.SetValue(pCurrentControl, vlPropertyControl, null);
                }
            }
            catch (Exception e)
            {
                deStackTrace = (e.InnerException != null) ? e.InnerException.ToString() : "";
                throw new Exception("Error private void BindValue  pBind.NmProperty: " + pBind.NmProperty + " pBind.DbType: " + pBind.DbType.ToString() + " " + e.Message + " - " + e.StackTrace + deStackTrace);

            }
		}
        
        /// <summary>
        /// DataRow column to control. A null result leaves the control unchanged, which is what
        /// DBNull does for String, Int32, Date and DateTime. DBNull clears Single and Double to "",
        /// gives false for Boolean, and for any other DbType is set on the control as DBNull.Value.
        /// Errors are rethrown with the column name and DbType.
        /// </summary>
        public static void BindValueToControlDynamic(Bind pBind, object pCurrentControl, PropertyInfo pPropertyControl, DataRow pCurrentDataRow)
        {
            object vlPropertyControl = null;

            try
            {
                switch (pBind.DbType)
                {
                    case DbType.String:
                        if (pCurrentDataRow[pBind.NmColumn]!=DBNull.Value)
                        {
                            vlPropertyControl = pCurrentDataRow[pBind.NmColumn].ToString();
                        }
                        break;
                    case DbType.Single:
                    case DbType.Double:
                        vlPropertyControl = (pCurrentDataRow[pBind.NmColumn] == DBNull.Value) ? "" : pCurrentDataRow[pBind.NmColumn].ToString();
                        break;
                    case DbType.Int32:
                        vlPropertyControl = (pCurrentDataRow[pBind.NmColumn] == DBNull.Value) ? null : pCurrentDataRow[pBind.NmColumn].ToString();
                        break;
                    case DbType.Boolean:
                        vlPropertyControl = Convert.ToBoolean((pCurrentDataRow[pBind.NmColumn] == DBNull.Value) ? (object)false : pCurrentDataRow[pBind.NmColumn]);
                        break;
                    case DbType.Date:
                    case DbType.DateTime:
                        {
                            if (pCurrentDataRow[pBind.NmColumn] != DBNull.Value)
                            {
                                // A Text property gets the value's default ToString form; any
                                // other property, such as an editor's value, gets a DateTime.
                                if (pBind.NmControlProperty == "Text")
                                {
                                    vlPropertyControl = pCurrentDataRow[pBind.NmColumn].ToString();
                                }
                                else
                                {
                                    vlPropertyControl = Convert.ToDateTime(pCurrentDataRow[pBind.NmColumn]);
                                }
                            }
                            break;
                        }
                    default:
                        vlPropertyControl = pCurrentDataRow[pBind.NmColumn];
                        break;
                }

                if (vlPropertyControl != null)
                {
                    pPropertyControl.SetValue(pCurrentControl, vlPropertyControl, null);
                }
            }
            catch (Exception e)
            {
                string deStackTrace = (e.InnerException != null) ? e.InnerException.ToString() : "";
                throw new Exception("Error private void BindValue  pBind.NmColumn: " + pBind.NmColumn + " pBind.DbType: " + pBind.DbType.ToString() + " " + e.Message + " - " + e.StackTrace + " - " + deStackTrace);
            }
        }

        /// <summary>
        /// Control to model: the model receives the converted value, while the Bind keeps the raw
        /// control value in VlProperty.
        /// </summary>
        public static void BindValueToObjectAndBind(Bind pBind, object pCurrentControl, PropertyInfo pPropertyControl, object pCurrentObject, PropertyInfo pPropertyObject)
		{
            object vlProperty = null;
            object vlPropertyReal = null;

            vlProperty = pPropertyControl.GetValue(pCurrentControl, null);
            vlPropertyReal = GetTransformedValue(pBind, vlProperty);

            pBind.VlProperty = vlProperty;
            pPropertyObject.SetValue(pCurrentObject, vlPropertyReal, null);
		}

        /// <summary>
        /// Stores the model property's value as it is in pBind.VlProperty.
        /// </summary>
        public static void BindValueToBindFromObject(Bind pBind, object pCurrentObject, PropertyInfo pPropertyObject)
        {
            object vlPropertyReal = null;

            object vlProperty = pPropertyObject.GetValue(pCurrentObject, null);

            vlPropertyReal = GetTransformedValue(pBind, vlProperty);

            pBind.VlProperty = vlProperty;
        }
        /// <summary>
        /// Same as BindValueToBindFromObject, but fills VlText instead.
        /// </summary>
        public static void BindTextValueToBindFromObject(Bind pBind, object pCurrentObject, PropertyInfo pPropertyObject)
        {
            object vlPropertyReal = null;

            object vlProperty = pPropertyObject.GetValue(pCurrentObject, null);

            vlPropertyReal = GetTransformedValue(pBind, vlProperty);

            pBind.VlText = vlProperty;
        }

        /// <summary>
        /// Nested-object form: puts the whole nested object on the model and records its id and
        /// name in the Bind as value and display text; pId may be null.
        /// </summary>
        public static void BindValueToObjectAndBind(Bind pBind, object pCurrentObject, PropertyInfo pPropertyObject, object pNewNestedObject, int? pId, string pNm)
        {
            pPropertyObject.SetValue(pCurrentObject, pNewNestedObject, null);
            pBind.VlProperty = pId;
            pBind.VlText = pNm;
        }

        /// <summary>
        /// Control to Bind: VlProperty holds the converted value, and VlText holds the matching
        /// selected text for list controls or, for any other control, the same converted value.
        /// </summary>
        public static void BindValueToBind(Bind pBind, object pCurrentControl, PropertyInfo pPropertyControl)
        {
            PropertyInfo myPropControllText;

            object vlPropertyControl = pPropertyControl.GetValue(pCurrentControl, null);
            object vlPropertyReal = GetTransformedValue(pBind, vlPropertyControl);
            
            pBind.VlProperty = vlPropertyReal;

            // Selection controls must expose a public SelectedTexts or SelectedText property;
            // otherwise GetProperty returns null and the GetValue call on the next line throws
            // NullReferenceException.
            if (pBind.NmControlProperty == "SelectedValues")
            {
                myPropControllText = pCurrentControl.GetType().GetProperty("SelectedTexts", BindingFlags.Public | BindingFlags.Instance);
                pBind.VlText = myPropControllText.GetValue(pCurrentControl, null);
            }
            else if(pBind.NmControlProperty == "SelectedValue")
            {
                myPropControllText = pCurrentControl.GetType().GetProperty("SelectedText", BindingFlags.Public | BindingFlags.Instance);
                pBind.VlText = myPropControllText.GetValue(pCurrentControl, null);
            }
            else
            {
                pBind.VlText = pBind.VlProperty;
            }
        }

        /// <summary>
        /// Conversion for every value read back from a control or model: String goes through
        /// TypeUtil.IsNull with "" and then ToString; Int32, Single, Double and the three date/time
        /// types go through the NumericUtil and DateTimeUtil validators; any other DbType, Boolean
        /// included, is returned unchanged.
        /// </summary>
        public static object GetTransformedValue(Bind pBind, object propertyValue)
        {
            switch (pBind.DbType)
            {
                case DbType.String:
                    return TypeUtil.IsNull(propertyValue, "").ToString();

                case DbType.Int32:
                    return NumericUtil.GetValidInteger(propertyValue);

                case DbType.Single:
                    return NumericUtil.GetValidSingle(propertyValue);

                case DbType.Double:
                    return NumericUtil.GetValidDouble(propertyValue);

                case DbType.Date:
                case DbType.Time:
                case DbType.DateTime:
                    return DateTimeUtil.GetValidDateTime(propertyValue);

                default:
                    return propertyValue;
            }
        }

        /// <summary>
        /// Sets control type, name and property by rule: primary key first, then foreign key, then
        /// DbType. A name is a prefix plus NmProperty; for example, a String "NmCity" gives
        /// "txtNmCity" bound through Text, and a Boolean "IsActive" gives "chkIsActive" bound
        /// through Checked.
        /// </summary>
        public static void SetBindControlValues(Bind pBind)
        {
            if (pBind.IsPrimaryKey)
            {
                // An auto-increment key goes to a Label named "lbl…", and any other key to a
                // TextBox named "txt…", both bound through Text.
                if (pBind.IsAutoIncrement)
                {
                    pBind.DeControlType = "Label";
                    pBind.NmControl = "lbl" + pBind.NmProperty;
                    pBind.NmControlProperty = "Text";
                }
                else
                {
                    pBind.DeControlType = "TextBox";
                    pBind.NmControl = "txt" + pBind.NmProperty;
                    pBind.NmControlProperty = "Text";
                }
            }
            else if (pBind.IsForeignKey)
            {
                pBind.DeControlType = "ComboBox";
                // NmProperty must contain a dot: "Customer.IdCustomer" gives "cmbIdCustomer" from
                // the second segment, and a name without a dot makes [1] throw
                // IndexOutOfRangeException.
                pBind.NmControl = "cmb" + pBind.NmProperty.Split('.')[1];
                pBind.NmControlProperty = "SelectedValue";
            }
            else
            {
                // Only Boolean gets a different control here; every other DbType, dates and
                // numbers included, becomes a TextBox bound through Text.
                switch (pBind.DbType)
                {
                    case DbType.String:
                        pBind.DeControlType = "TextBox";
                        pBind.NmControl = "txt" + pBind.NmProperty; 
                        pBind.NmControlProperty = "Text";
                        break;
                    case DbType.StringFixedLength:
                        pBind.DeControlType = "TextBox";
                        pBind.NmControl = "txt" + pBind.NmProperty; 
                        pBind.NmControlProperty = "Text";
                        break;
                    case DbType.Boolean:
                        pBind.DeControlType = "CheckBox";
                        pBind.NmControl = "chk" + pBind.NmProperty; 
                        pBind.NmControlProperty = "Checked";
                        break;
                    case DbType.Date:
                    case DbType.DateTime:
                    case DbType.Time:
                        pBind.DeControlType = "TextBox";
                        pBind.NmControl = "txt" + pBind.NmProperty; 
                        pBind.NmControlProperty = "Text";
                        break;
                    case DbType.Byte:
                    case DbType.Currency:
                    case DbType.Decimal:
                    case DbType.Double:
                    case DbType.Int16:
                    case DbType.Int32:
                    case DbType.Int64:
                    case DbType.Single:
                    case DbType.UInt16:
                    case DbType.UInt32:
                    case DbType.UInt64:
                    case DbType.VarNumeric:
                        pBind.DeControlType = "TextBox";
                        pBind.NmControl = "txt" + pBind.NmProperty; 
                        pBind.NmControlProperty = "Text";
                        break;
                    default:
                        pBind.DeControlType = "TextBox";
                        pBind.NmControl = "txt" + pBind.NmProperty; 
                        pBind.NmControlProperty = "Text";
                        break;
                }
            }
            
            // Makes the control type fully qualified, for example "TextBox" becomes
            // "CysaNor.UI.ViewType.Controls.TextBox".
            pBind.DeControlType = "CysaNor.UI.ViewType.Controls." + pBind.DeControlType;
        }
    }
}
