<%@ Control Language="C#" Inherits="MILAVIA.Portal.Modules.SUPPORT.Controls.Monitor" %>
<asp:GridView ID="gvQuestion" runat="server" DataSourceID="sdsQuestion" AutoGenerateColumns="false">
  <Columns>
    <asp:BoundField DataField="Title" HeaderText="Question" HtmlEncode="false" />
    <asp:BoundField DataField="Scope" HeaderText="Scope" />
    <asp:BoundField DataField="Status" HeaderText="Status" />
    <asp:BoundField DataField="CreatedBy" HeaderText="From" />
    <asp:BoundField DataField="CreatedDate" HeaderText="Date" />
  </Columns>
</asp:GridView>
<asp:SqlDataSource ID="sdsQuestion" runat="server" ConnectionString="<%$ ConnectionStrings:SUPPORT %>"
    SelectCommand="p_SUPPORT_Topic_SelectAll" SelectCommandType="StoredProcedure">
  <SelectParameters><asp:Parameter Name="ModuleID" Type="Int32" /></SelectParameters>
</asp:SqlDataSource>
