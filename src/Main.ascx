<%@ Control Language="C#" Inherits="MILAVIA.Portal.Modules.SUPPORT.Main" %>
<asp:HyperLink ID="hlSendQuestion" runat="server" Text="Send question" />
<asp:HyperLink ID="hlMonitor" runat="server" Text="Monitor" />
