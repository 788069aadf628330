/*
 * Bindable control kinds, numbered implicitly from CheckBox at 0 to Label at 8.
 */
namespace CysaNor.DataBind {
    public enum ControlType {
        CheckBox,
        ComboBox,
        ComboBoxDropDown,
        ListBox,
        MaskedTextBox,
        TextBox,
        CalendarGroup,
        Button,
        Label
    }
}
