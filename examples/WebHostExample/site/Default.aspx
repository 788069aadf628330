<%@ Page Language="C#" Inherits="WebHostExample.DemoPage" %>
<%@ Register Assembly="CysaNor" Namespace="CysaNor.UI.Web.Controls" TagPrefix="cn" %>
<html>
<head><title>Web controls example</title></head>
<body>
<form id="form1" runat="server">
  <asp:ScriptManager ID="sm" runat="server" />
  <h3>Declared in the page</h3>
  <cn:TextBox ID="txtName" runat="server" Caption="Name" />
  <cn:TextBox ID="txtCity" runat="server" Caption="City" CheckType="UseFilter" />
  <cn:TextBox ID="txtIds" runat="server" Caption="Ids" />
  <cn:ComboBox ID="cmbKind" runat="server" Caption="Kind" CheckType="UseFilter" />
  <cn:ListBox ID="lstTags" runat="server" Caption="Tags" CheckType="UseFilter" SelectionMode="Multiple" />
  <cn:Calendar ID="cldDay" runat="server" Caption="Day" CheckType="UseFilter" />
  <cn:CalendarGroup ID="cldRange" runat="server" Caption="From;To" CheckType="UseFilter" />
  <cn:CheckBox ID="chkAgree" runat="server" Text="I agree" />
  <cn:RadioButton ID="rdbYes" runat="server" Text="Yes" />
  <cn:FileUpload ID="filDoc" runat="server" Caption="Document" />
  <cn:LabelGroup ID="lblNote" runat="server" Caption="Note" Text="Nothing saved yet" />
  <h3>Built from the bind list</h3>
  <asp:PlaceHolder ID="phBound" runat="server" />
  <cn:Button ID="btnSave" runat="server" Text="Save" OnClick="btnSave_Click" />
  <cn:Button ID="btnClear" runat="server" Text="Clear" OnClick="btnClear_Click" />
  <cn:Button ID="btnLock" runat="server" Text="Lock" OnClick="btnLock_Click" />
  <asp:Literal ID="litReport" runat="server" />
</form>
</body>
</html>
