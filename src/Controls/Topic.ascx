<%@ Control Language="C#" Inherits="MILAVIA.Portal.Modules.SUPPORT.Controls.Topic" %>
<%@ Import Namespace="MILAVIA.Portal.Modules.SUPPORT.Components" %>
<asp:GridView ID="gvTopic" runat="server" DataSourceID="sdsTopic" DataKeyNames="ID" AutoGenerateColumns="false"
    OnRowCommand="gvTopic_RowCommand" OnSelectedIndexChanged="gvTopic_SelectedIndexChanged">
  <Columns>
    <asp:TemplateField><ItemTemplate>
      <asp:Image runat="server" ImageUrl='<%# StatusImage.GetImageUrl((int)Eval("Status")) %>' />
    </ItemTemplate></asp:TemplateField>
    <asp:ButtonField CommandName="Select" DataTextField="Title" HeaderText="Question" />
    <asp:BoundField DataField="CreatedBy" HeaderText="From" />
    <asp:BoundField DataField="CreatedDate" HeaderText="Date" />
  </Columns>
</asp:GridView>
<asp:SqlDataSource ID="sdsTopic" runat="server" ConnectionString="<%$ ConnectionStrings:SUPPORT %>"
    SelectCommand="p_SUPPORT_Topic_SelectVisible" SelectCommandType="StoredProcedure" CancelSelectOnNullParameter="false">
  <SelectParameters>
    <asp:Parameter Name="ModuleID" Type="Int32" />
    <asp:Parameter Name="CreatedBy" Type="String" />
  </SelectParameters>
</asp:SqlDataSource>
<asp:Image ID="Image1" runat="server" ImageUrl="~/Images/Icons/topic_new.png" /><asp:Label ID="Label1" runat="server" Text="New" />
<asp:Image ID="Image2" runat="server" ImageUrl="~/Images/Icons/topic_normal.png" /><asp:Label ID="Label2" runat="server" Text="Normal" />
<asp:Image ID="Image3" runat="server" ImageUrl="~/Images/Icons/topic_announce_new.png" /><asp:Label ID="Label3" runat="server" Text="New announcement" />
<asp:Image ID="Image4" runat="server" ImageUrl="~/Images/Icons/topic_announce.png" /><asp:Label ID="Label4" runat="server" Text="Announcement" />
