<%@ Page Language="C#" Inherits="Project_Survey" %>
<meta charset="utf-8">
<form runat="server">
<asp:Literal ID="litSurveyContent" runat="server"/>
<asp:TextBox ID="txtContent" runat="server" TextMode="MultiLine"/>
<asp:RequiredFieldValidator ID="rfvContent" runat="server" ControlToValidate="txtContent" ErrorMessage="*"/>
<asp:Button ID="btnSubmit" runat="server" Text="提交" OnClick="btnSubmit_Click"/>
<asp:Label ID="lblMessage" runat="server"/>
</form>
