/*
 * Static helpers that walk a WinForms control tree and apply one change to each matching
 * descendant: clearing values, enabling, hiding by name, making read-only, restyling, resizing
 * fonts or collecting names. Most methods recurse through Control.Controls, so nested panels, tab
 * pages and group boxes are reached. UpdateLayout_, UpdateLayout and ResizeFontNativeControls
 * style the control passed in as well as its descendants, while the other walkers touch only
 * descendants. Chains of type tests pick which property to set, and their order decides the branch
 * a control takes when it matches more than one type. Reflection-based getters and setters address
 * a control by a "name.property" string found anywhere beneath a container.
 */
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CysaNor.UI.Desktop.Controls;
using CysaNor.Util;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using GroupControl=DevExpress.XtraEditors.GroupControl;
using TextBox=System.Windows.Forms.TextBox;
using MaskedTextBox=System.Windows.Forms.MaskedTextBox;
using ComboBox=System.Windows.Forms.ComboBox;
using ListBox=System.Windows.Forms.ListBox;
using CheckBox=System.Windows.Forms.CheckBox;
using RadioButton=System.Windows.Forms.RadioButton;
using Button=System.Windows.Forms.Button;
using DateTimePicker=System.Windows.Forms.DateTimePicker;

namespace CysaNor.UI.Desktop
{
    public class UIHelper
    {
        /// <summary>
        /// Resets each descendant of pControl, not pControl itself: text is emptied, list selection
        /// is set to -1 (no item), check boxes and radio buttons are unchecked, and grids lose
        /// their data source. Each control takes at most one branch, and a control matching none
        /// keeps its state while its children are still visited.
        /// </summary>
        public static void ClearControls(Control pControl)
        {
            foreach (Control control in pControl.Controls)
            {
                // The framework TextBox is tested before the custom one, so a control matching
                // both takes this first branch; both branches set Text to an empty string, so the
                // result is the same either way.
                if (control is TextBox)
                {
                    ((TextBox)(control)).Text = "";
                }
                else if (control is CysaNor.UI.Desktop.Controls.TextBox)
                {
                    ((CysaNor.UI.Desktop.Controls.TextBox)(control)).Text = "";
                }
                else if (control is CysaNor.UI.Desktop.Controls.MaskedTextBox)
                {
                    ((CysaNor.UI.Desktop.Controls.MaskedTextBox)(control)).Text = "";
                }
                else if (control is ComboBox)
                {
                    ((ComboBox)(control)).SelectedIndex = -1;
                }
                else if (control is ListBox)
                {
                    ((ListBox)(control)).SelectedIndex = -1;
                }
                else if (control is CheckBox)
                {
                    ((CheckBox)(control)).Checked = false;
                }
                else if (control is RadioButton)
                {
                    ((RadioButton)(control)).Checked = false;
                }
                else if (control is GridControl)
                {
                    ((GridControl)(control)).DataSource = null;
                }
                else if (control is System.Windows.Forms.MaskedTextBox)
                {
                    ((System.Windows.Forms.MaskedTextBox)(control)).Text = "";
                }
                // Recursion runs after the control's own reset and for any type, so controls held
                // inside a cleared grid or group are visited too.
                if(control.Controls.Count > 0)
                {
                    ClearControls(control);
                }
            }
        }

        /// <summary>
        /// The two-argument form passes false, so plain framework buttons keep their state.
        /// </summary>
        public static void EnableControls(Control pControl, bool pEnabled)
        {
            EnableControls(pControl, pEnabled, false);
        }

        /// <summary>
        /// Sets Enabled on matching descendants of pControl. A custom control whose
        /// PreventChangeEnableOnRecursiveMode is true fails its own test and drops through to the
        /// later checks. Plain framework buttons change only when pMustApplyToButtons is true and
        /// their parent is not a UserCustomControlBase, so buttons that sit directly inside a
        /// custom control keep their state.
        /// </summary>
        public static void EnableControls(Control pControl, bool pEnabled, bool pMustApplyToButtons)
        {
            foreach (Control control in pControl.Controls)
            {
                // The cast runs only after the type test succeeds, because && short-circuits; each
                // custom type tested in this chain must derive from UserCustomControlBase, or the
                // cast throws InvalidCastException.
                if (control is CysaNor.UI.Desktop.Controls.TextBox && !((UserCustomControlBase)control).PreventChangeEnableOnRecursiveMode)
                {
                    ((CysaNor.UI.Desktop.Controls.TextBox)(control)).Enabled = pEnabled;
                }
                else if (control is TextBox)
                {
                    ((TextBox)(control)).Enabled = pEnabled;
                }
                else if (control is CysaNor.UI.Desktop.Controls.ComboBox && !((UserCustomControlBase)control).PreventChangeEnableOnRecursiveMode)
                {
                    ((CysaNor.UI.Desktop.Controls.ComboBox)(control)).Enabled = pEnabled;
                }
                else if (control is CysaNor.UI.Desktop.Controls.ListBox && !((UserCustomControlBase)control).PreventChangeEnableOnRecursiveMode)
                {
                    ((CysaNor.UI.Desktop.Controls.ListBox)(control)).Enabled = pEnabled;
                }
                else if (control is CysaNor.UI.Desktop.Controls.CheckBox && !((UserCustomControlBase)control).PreventChangeEnableOnRecursiveMode)
                {
                    ((CysaNor.UI.Desktop.Controls.CheckBox)(control)).Enabled = pEnabled;
                }
                else if (control is CysaNor.UI.Desktop.Controls.RadioButton && !((UserCustomControlBase)control).PreventChangeEnableOnRecursiveMode)
                {
                    ((CysaNor.UI.Desktop.Controls.RadioButton)(control)).Enabled = pEnabled;
                }
                else if (control is CysaNor.UI.Desktop.Controls.MaskedTextBox && !((UserCustomControlBase)control).PreventChangeEnableOnRecursiveMode)
                {
                    ((CysaNor.UI.Desktop.Controls.MaskedTextBox)(control)).Enabled = pEnabled;
                }
                else if (control is CysaNor.UI.Desktop.Controls.Button && !((UserCustomControlBase)control).PreventChangeEnableOnRecursiveMode)
                {
                    ((CysaNor.UI.Desktop.Controls.Button)(control)).Enabled = pEnabled;
                }
                else if (pMustApplyToButtons && control is Button && !(control.Parent is UserCustomControlBase))
                {
                    ((Button)(control)).Enabled = pEnabled;
                }
                // Recursion still enters a control that kept its state because of the prevent
                // flag, so that control's own children are enabled or disabled.
                if(control.Controls.Count > 0)
                {
                    EnableControls(control, pEnabled, pMustApplyToButtons);
                }
            }
        }
        /// <summary>
        /// Sets Visible to pVisible on each descendant whose Name is in the ';'-separated list and
        /// leaves the others unchanged. For example, "txtA;btnB" with pVisible false hides txtA and
        /// btnB wherever they sit in the tree.
        /// </summary>
        public static void SetControlVisible(Control pControl,  bool pVisible, string pNmControlsNotVisible)
        {
            // Split throws NullReferenceException on a null list, so callers must pass a string.
            string[] nmControlsNotVisible = pNmControlsNotVisible.Split(';');
            foreach (Control control in pControl.Controls)
            {
                // The second argument to In is passed as false. Its meaning is defined in In,
                // which lives in CysaNor.Util.
                if (control.Name.In(nmControlsNotVisible, false))
                {
                    control.Visible = pVisible;
                }
                if (control.Controls.Count > 0)
                {
                    // The raw string is passed down rather than the split array, so each level
                    // splits it again.
                    SetControlVisible(control, pVisible, pNmControlsNotVisible);
                }
            }
        }
        /// <summary>
        /// Only framework TextBox controls (the alias at the top of the file) get ReadOnly; every
        /// other type is only walked through.
        /// </summary>
        public static void ReadOnlyControls(Control pControl, bool pReadOnly)
        {
            foreach (Control control in pControl.Controls)
            {
                if (control is TextBox)
                {
                    ((TextBox)(control)).ReadOnly = pReadOnly;
                }
                if (control.Controls.Count > 0)
                {
                    ReadOnlyControls(control, pReadOnly);
                }
            }
        }
        /// <summary>
        /// Acts on pControl alone, without recursion. It switches Bold or Underline on or off for
        /// the three custom editors; other controls and any other FontProperty value are left
        /// unchanged.
        /// </summary>
        public static void SetFontPropertyControl(Control pControl, FontProperty pFontProperty, bool pEnabled)
        {
            switch (pFontProperty)
            {
                case FontProperty.Bold:
                    if (pControl is CysaNor.UI.Desktop.Controls.TextBox)
                    {
                        ((CysaNor.UI.Desktop.Controls.TextBox)pControl).Bold = pEnabled;
                    }
                    else if (pControl is CysaNor.UI.Desktop.Controls.MaskedTextBox)
                    {
                        ((CysaNor.UI.Desktop.Controls.MaskedTextBox)pControl).Bold = pEnabled;
                    }
                    else if (pControl is CysaNor.UI.Desktop.Controls.ComboBox)
                    {
                        ((CysaNor.UI.Desktop.Controls.ComboBox)pControl).Bold = pEnabled;
                    }
                    break;
                case FontProperty.Underline:
                    if (pControl is CysaNor.UI.Desktop.Controls.TextBox)
                    {
                        ((CysaNor.UI.Desktop.Controls.TextBox)pControl).Underline = pEnabled;
                    }
                    else if (pControl is CysaNor.UI.Desktop.Controls.MaskedTextBox)
                    {
                        ((CysaNor.UI.Desktop.Controls.MaskedTextBox)pControl).Underline = pEnabled;
                    }
                    else if (pControl is CysaNor.UI.Desktop.Controls.ComboBox)
                    {
                        ((CysaNor.UI.Desktop.Controls.ComboBox)pControl).Underline = pEnabled;
                    }
                    break;
            }
        }
        /// <summary>
        /// Applies fixed styling to pControl and then to each descendant: a dark gray (64, 64, 64)
        /// caption color, a height of 37 and white tab pages. Unlike UpdateLayout, it gives masked
        /// text boxes only the caption color, and gives combo boxes and date pickers no caption
        /// color.
        /// </summary>
        public static void UpdateLayout_(Control pControl)
        {
            if (pControl is CysaNor.UI.Desktop.Controls.TextBox)
            {
                ((CysaNor.UI.Desktop.Controls.TextBox)(pControl)).FontCaptionColor = Color.FromArgb(64, 64, 64);
                ((CysaNor.UI.Desktop.Controls.TextBox)(pControl)).FontTextColor = Color.FromArgb(64, 64, 64);
                ((CysaNor.UI.Desktop.Controls.TextBox)(pControl)).Height = 37;
            }
            else if (pControl is CysaNor.UI.Desktop.Controls.MaskedTextBox)
            {
                ((CysaNor.UI.Desktop.Controls.MaskedTextBox)(pControl)).FontCaptionColor = Color.FromArgb(64, 64, 64);
            }
            else if (pControl is CysaNor.UI.Desktop.Controls.ComboBox)
            {
                ((CysaNor.UI.Desktop.Controls.ComboBox)(pControl)).Height = 37;
            }
            else if (pControl is CysaNor.UI.Desktop.Controls.DateTimePicker)
            {
                ((CysaNor.UI.Desktop.Controls.DateTimePicker)(pControl)).Height = 37;
            }
            else if (pControl is TabPage)
            {
                ((TabPage)(pControl)).BackColor = Color.FromArgb(255, 255, 255);
            }
            if (pControl.Controls.Count > 0)
            {
                foreach (Control control in pControl.Controls)
                {
                    UpdateLayout_(control);
                }
            }
        }
        /// <summary>
        /// Same walk and styling as UpdateLayout_, except that masked text boxes also get height
        /// 37, and combo boxes and date pickers also get the gray caption color.
        /// </summary>
        public static void UpdateLayout(Control pControl, float pSize)
        {
            if (pControl is CysaNor.UI.Desktop.Controls.TextBox)
            {
                ((CysaNor.UI.Desktop.Controls.TextBox)(pControl)).FontCaptionColor = Color.FromArgb(64, 64, 64);
                ((CysaNor.UI.Desktop.Controls.TextBox)(pControl)).FontTextColor = Color.FromArgb(64, 64, 64);
                ((CysaNor.UI.Desktop.Controls.TextBox)(pControl)).Height = 37;
            }
            else if (pControl is CysaNor.UI.Desktop.Controls.MaskedTextBox)
            {
                ((CysaNor.UI.Desktop.Controls.MaskedTextBox)(pControl)).FontCaptionColor = Color.FromArgb(64, 64, 64);
                ((CysaNor.UI.Desktop.Controls.MaskedTextBox)(pControl)).Height = 37;
            }
            else if (pControl is CysaNor.UI.Desktop.Controls.ComboBox)
            {
                ((CysaNor.UI.Desktop.Controls.ComboBox)(pControl)).FontCaptionColor = Color.FromArgb(64, 64, 64);
                ((CysaNor.UI.Desktop.Controls.ComboBox)(pControl)).Height = 37;
            }
            else if (pControl is CysaNor.UI.Desktop.Controls.DateTimePicker)
            {
                ((CysaNor.UI.Desktop.Controls.DateTimePicker)(pControl)).FontCaptionColor = Color.FromArgb(64, 64, 64);
                ((CysaNor.UI.Desktop.Controls.DateTimePicker)(pControl)).Height = 37;
            }
            else if (pControl is TabPage)
            {
                ((TabPage)(pControl)).BackColor = Color.FromArgb(255, 255, 255);
            }
            if (pControl.Controls.Count > 0)
            {
                foreach (Control control in pControl.Controls)
                {
                    UpdateLayout(control, pSize);
                }
            }
        }
        /// <summary>
        /// Replaces fonts with Verdana at pSize across pControl and all its descendants. Native
        /// labels and editors change only when their current size is strictly between 8 and 12
        /// points and they are not the caption, minimize or maximize labels. DevExpress group
        /// captions and grid views are restyled without any size check.
        /// </summary>
        public static void ResizeFontNativeControls(Control pControl, float pSize)
        {
            if (pControl != null)
            {
                if (pControl is System.Windows.Forms.Label || pControl is TextBox || pControl is MaskedTextBox || pControl is MaskedTextBox
                    || pControl is ComboBox || pControl is DateTimePicker || pControl is System.Windows.Forms.GroupBox
                    || pControl is System.Windows.Forms.ListView || pControl is RadioButton || pControl is CheckBox)
                {
                    // The size window is tested against the current font, so a call with pSize of
                    // 12 or more moves a control out of it and later calls skip that control. For
                    // example, a 9 pt label set to 14 stays at 14 after a following call with 10.
                    if(pControl.Name != "lblCaption" && pControl.Name != "lblMinimize" && pControl.Name != "lblMaximize"
                        && pControl.Font.SizeInPoints > 8 && pControl.Font.SizeInPoints < 12)
                    {
                        // Only Bold and Underline carry over to the new font; any other style,
                        // such as Italic, is dropped.
                        if (pControl.Font.Underline && pControl.Font.Bold)
                        {
                            pControl.Font = new Font("Verdana", pSize, FontStyle.Bold | FontStyle.Underline);
                        }
                        else if (pControl.Font.Bold)
                        {
                            pControl.Font = new Font("Verdana", pSize, FontStyle.Bold);
                        }
                        else if (pControl.Font.Underline)
                        {
                            pControl.Font = new Font("Verdana", pSize, FontStyle.Underline);
                        } 
                        else 
                        {
                            pControl.Font = new Font("Verdana", pSize);
                        }
                    }
                }
                else if (pControl is DevExpress.XtraEditors.GroupControl)
                {
                    ((GroupControl)pControl).AppearanceCaption.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                }
                else if (pControl is GridControl)
                {
                    // MainView must be a GridView, or this cast throws InvalidCastException.
                    // Column widths are fitted right after this loop, so they are measured with
                    // the new cell and header fonts.
                    foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Columns)
                    {
                        gridColumn.AppearanceCell.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                        gridColumn.AppearanceHeader.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                        // ColumnEdit is null for columns without an in-place editor, so only
                        // columns that have one get editor fonts.
                        if (gridColumn.ColumnEdit != null)
                        {
                            gridColumn.ColumnEdit.Appearance.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                            gridColumn.ColumnEdit.AppearanceFocused.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                        }
                    }
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).BestFitColumns();
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedRow.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.SelectedRow.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedRow.Options.UseFont = true;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedCell.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedCell.BackColor = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedCell.BackColor2 = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedCell.Options.UseBackColor = true;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedRow.BackColor = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.FocusedRow.BackColor2 = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.HideSelectionRow.BackColor = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.HideSelectionRow.BackColor2 = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.SelectedRow.BackColor = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.SelectedRow.BackColor2 = Color.SkyBlue;
                    ((DevExpress.XtraGrid.Views.Grid.GridView)((GridControl)pControl).MainView).Appearance.HideSelectionRow.Font = new Font("Verdana", pSize, FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
                }
            }
            // Recursion runs for every type, including grids and group controls already styled
            // above, and also for controls whose size fell outside the window.
            if (pControl.Controls.Count > 0)
            {
                foreach (Control control in pControl.Controls)
                {
                    ResizeFontNativeControls(control, pSize);
                }
            }
        }

        /// <summary>
        /// Binds pDataTable to the custom combo box, with pDataValueField naming the column for the
        /// selected value and pDataTextField the column for the shown text.
        /// </summary>
        public static void BindComboBox(CysaNor.UI.Desktop.Controls.ComboBox pComboBox, DataTable pDataTable, string pDataValueField, string pDataTextField)
        {
            pComboBox.DataSource = pDataTable;
            pComboBox.ValueMember = pDataValueField;
            pComboBox.DisplayMember = pDataTextField;
        }
        /// <summary>
        /// Maps a code from 1 to 5 to a color and applies it either to a custom TextBox's text
        /// color or to a grid row's ForeColor in a DevExpress row-style event; any other object
        /// type is ignored. For example, pColor 2 with a RowStyleEventArgs paints that row's text
        /// red.
        /// </summary>
        public static void SetForeColor(object pObject, int pColor)
        {
            // new Color() equals Color.Empty, which is the value applied when pColor falls outside
            // 1 to 5.
            Color lColor = new Color();
            switch (pColor)
            {
                case 1:
                    lColor = Color.Orange;
                    break;
                case 2:
                    lColor = Color.Red;
                    break;
                case 3:
                    lColor = Color.Purple;
                    break;
                case 4:
                    lColor = Color.DarkBlue;
                    break;
                case 5:
                    lColor = Color.Green;
                    break;
            }
            if (pObject is CysaNor.UI.Desktop.Controls.TextBox)
            {
                ((CysaNor.UI.Desktop.Controls.TextBox)pObject).FontTextColor = lColor;
            }
            if (pObject is RowStyleEventArgs)
            {
                ((RowStyleEventArgs)pObject).Appearance.ForeColor = lColor;
            }
        }

        /// <summary>
        /// Searches all descendants by name through Controls.Find with searchAllChildren true and
        /// returns the single match. Zero matches and more than one match both throw
        /// System.Exception with controlName in the message, so a caller gets a control or an
        /// exception, never null.
        /// </summary>
        public static Control GetControl(Control parentObject, string controlName)
        {
            Control control = null;
            Control[] ctrls = parentObject.Controls.Find(controlName, true);
            switch (ctrls.Length)
            {
                case 0:
                    throw new System.Exception("Nenhum controle encontrado: " + controlName);

                case 1:
                    control = ctrls[0];
                    break;
                default:
                    throw new System.Exception("Mais de um controle encontrado: " + controlName);

            }
            return control;
        }


        /// <summary>
        /// Sets a property by reflection on the first control named pNmControl under pContainer. A
        /// missing control (index out of range), a missing property (null PropertyInfo), a value of
        /// the wrong type or a failing setter is caught and rethrown as one System.Exception that
        /// carries only the control name and the original message.
        /// </summary>
        private static void SetPropertyValue(object pContainer, string pNmControl, string pNmProperty, object pValue)
        {
            try
            {
                Control control = ((Control)pContainer).Controls.Find(pNmControl, true)[0];
                // GetProperty without binding flags matches public static or instance properties
                // by exact, case-sensitive name.
                System.Reflection.PropertyInfo pi = control.GetType().GetProperty(pNmProperty);
                pi.SetValue(control, pValue, null);
            }
            catch (System.Exception ex) 
            {
                throw new System.Exception("Erro at SetPropertyValue. NmControl: "+ pNmControl +". "+ ex.Message);
            }
        }

        /// <summary>
        /// Splits "control.property" at '.'; for example, "txtNome.Text" sets Text on txtNome. Only
        /// the first two parts are used, so "a.b.c" sets property b, and a string without a '.'
        /// throws IndexOutOfRangeException here, outside the worker's try block.
        /// </summary>
        public static void SetPropertyValue(object pContainer, string pNmControlDotNmProperty, object pValue)
        {
            string[] buffer = pNmControlDotNmProperty.Split('.');
            string nmControl = buffer[0];
            string nmProperty = buffer[1];

            SetPropertyValue(pContainer, nmControl, nmProperty, pValue);
        }

        /// <summary>
        /// Reads a property by reflection, with the same lookup by first match and the same error
        /// wrapping as the private SetPropertyValue, but limited to public instance properties.
        /// </summary>
        private static object GetPropertyValueFromControl(object pContainer, string pNmControl, string pNmProperty)
        {
            try
            {
                Control control = ((Control)pContainer).Controls.Find(pNmControl, true)[0];
                System.Reflection.PropertyInfo pi = control.GetType().GetProperty(pNmProperty, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);

                return pi.GetValue(control, null);
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Erro at GetPropertyValueFromControl. NmControl: " + pNmControl + ". " + ex.Message);
            }
        }

        /// <summary>
        /// Uses the same "control.property" splitting as the public SetPropertyValue and returns
        /// the property value as an object.
        /// </summary>
        public static object GetPropertyValueFromControl(object pContainer, string pNmControlDotNmProperty)
        {
            string[] buffer = pNmControlDotNmProperty.Split('.');
            string nmControl = buffer[0];
            string nmProperty = buffer[1];

            return GetPropertyValueFromControl(pContainer, nmControl, nmProperty);
        }

        /// <summary>
        /// Sets the text font of each custom TextBox, ComboBox and MaskedTextBox below pControl to
        /// pSizeInPoints, keeping family, style and unit, then gives the caption that same font and
        /// turns on AutoSize. Other types are only walked through.
        /// </summary>
        public static void Resize(Control pControl, float pSizeInPoints)
        {
            int qtNewTop = 0;
            // Only exactly 9.75 shifts controls, by 8 pixels down; 9.75 is exactly representable
            // as a float, so the literal compares reliably. Each call adds the shift again: Top 20
            // becomes 28, then 36 after a second call with 9.75.
            if (pSizeInPoints == 9.75f)
            {
                qtNewTop = 8;
            }
            foreach (Control control in pControl.Controls)
            {
                if (control is CysaNor.UI.Desktop.Controls.TextBox)
                {
                    Controls.TextBox lTextBox = (Controls.TextBox)control as Controls.TextBox;
                    // The Font constructor reads the size in the existing font's Unit, so the
                    // value means points only when FontText.Unit is Point.
                    lTextBox.FontText = new Font(lTextBox.FontText.FontFamily, pSizeInPoints, lTextBox.FontText.Style, lTextBox.FontText.Unit, 0);
                    // Caption and text then share one Font instance.
                    lTextBox.FontCaption = lTextBox.FontText;
                    lTextBox.Top = lTextBox.Top + qtNewTop;
                    lTextBox.AutoSize = true;
                }
                else if (control is CysaNor.UI.Desktop.Controls.ComboBox)
                {
                    Controls.ComboBox lComboBox = (Controls.ComboBox)control as Controls.ComboBox;
                    lComboBox.FontText = new Font(lComboBox.FontText.FontFamily, pSizeInPoints, lComboBox.FontText.Style, lComboBox.FontText.Unit, 0);
                    lComboBox.FontCaption = lComboBox.FontText;
                    lComboBox.Top = lComboBox.Top + qtNewTop;
                    lComboBox.AutoSize = true;
                }
                else if (control is CysaNor.UI.Desktop.Controls.MaskedTextBox)
                {
                    Controls.MaskedTextBox lMaskedTextBox = (Controls.MaskedTextBox)control as Controls.MaskedTextBox;
                    lMaskedTextBox.FontText = new Font(lMaskedTextBox.FontText.FontFamily, pSizeInPoints, lMaskedTextBox.FontText.Style, lMaskedTextBox.FontText.Unit, 0);
                    lMaskedTextBox.FontCaption = lMaskedTextBox.FontText;
                    lMaskedTextBox.Top = lMaskedTextBox.Top + qtNewTop;
                    lMaskedTextBox.AutoSize = true;
                }
                if (control.Controls.Count > 0)
                {
                    Resize(control, pSizeInPoints);
                }
            }
        }

        /// <summary>
        /// Collects the Name of each UserCustomControlBase below pControl, depth first, listing
        /// each control's descendants before the control itself. For example, a custom panel pnl
        /// holding a custom txtA gives ["txtA", "pnl"]. pControl itself is not included, and
        /// duplicate or empty names are kept as found.
        /// </summary>
        public static List<string> GetUserCustomControlBase(Control pControl)
        {
            List<string> list = new List<string>();
            foreach (Control control in pControl.Controls)
            {
                list.AddRange(GetUserCustomControlBase(control));
                if (control is UserCustomControlBase)
                {
                    list.Add(control.Name);
                }
            }
            return list;
        }
    }
}
