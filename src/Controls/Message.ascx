<%@ Control Language="C#" Inherits="MILAVIA.Portal.Modules.SUPPORT.Controls.Message" %>
<asp:Label ID="Label1" runat="server" Text="Question" />
<asp:Label ID="Label2" runat="server" Text="Category" /> <asp:TextBox ID="txtCategory" runat="server" ReadOnly="true" />
<asp:Label ID="Label3" runat="server" Text="Title" /> <asp:TextBox ID="txtTopicTitle" runat="server" ReadOnly="true" />
<asp:DataList ID="dlMessage" runat="server" DataSourceID="sdsMessage">
  <ItemTemplate><%# Eval("CreatedBy") %>, <%# Eval("CreatedDate") %>: <%# Eval("Memo") %></ItemTemplate>
</asp:DataList>
<asp:SqlDataSource ID="sdsMessage" runat="server" ConnectionString="<%$ ConnectionStrings:SUPPORT %>"
    SelectCommand="p_SUPPORT_Message_SelectByTopic" SelectCommandType="StoredProcedure">
  <SelectParameters><asp:QueryStringParameter Name="TopicID" QueryStringField="ItemID" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
