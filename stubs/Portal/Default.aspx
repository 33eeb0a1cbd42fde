<%@ Page Language="C#" %>
<%@ Register TagPrefix="portal" TagName="Support" Src="~/Modules/SUPPORT/Main.ascx" %>
<html><body><form runat="server"><portal:Support ID="main" runat="server" ModuleID="1" /></form></body></html>
