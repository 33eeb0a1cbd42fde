<%@ Control Language="C#" Inherits="MILAVIA.Portal.Modules.SUPPORT.Controls.AddEditTopic" %>
<%@ Register TagPrefix="ftb" Namespace="FreeTextBoxControls" Assembly="Stubs" %>
<asp:Label ID="Label1" runat="server" Text="Send a question" />
<asp:Label ID="Label2" runat="server" Text="Category" />
<asp:DropDownList ID="ddlCategory" runat="server" DataSourceID="sdsCategory" DataTextField="Title" DataValueField="ID" />
<asp:SqlDataSource ID="sdsCategory" runat="server" ConnectionString="<%$ ConnectionStrings:SUPPORT %>"
    SelectCommand="p_SUPPORT_Category_SelectAll" SelectCommandType="StoredProcedure">
  <SelectParameters><asp:Parameter Name="ModuleID" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
<asp:Label ID="Label5" runat="server" Text="Scope" />
<asp:RadioButton ID="rbPublicScope" runat="server" GroupName="Scope" Text="Public" Checked="true" />
<asp:RadioButton ID="rbPrivateScope" runat="server" GroupName="Scope" Text="Private" />
<asp:Label ID="Label3" runat="server" Text="Title" /> <asp:TextBox ID="txtTitle" runat="server" />
<asp:Label ID="Label4" runat="server" Text="Content" /> <ftb:FreeTextBox ID="txtContent" runat="server" />
<asp:LinkButton ID="btnUpdate" runat="server" Text="Update" OnClick="btnUpdate_Click" />
<asp:LinkButton ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" />
