// Stand-in for the portal that hosts the module: the base control, its links and a cookie sign-in.
using System;
using System.Web;
using System.Web.UI;

namespace MILAVIA.Portal.Components.UI
{
	public class PortalModuleControl : UserControl
	{
		public int ModuleID { get; set; }
	}
}

namespace MILAVIA.Portal.Components.Helpers
{
	public static class HttpUrlBuilder
	{
		public static string BuildUrl(int moduleID, int itemID, Enum page) => BuildAddEditUrl(moduleID, itemID, "page=" + page);

		public static string BuildAddEditUrl(int moduleID, int itemID, string query) =>
			string.Format("~/Default.aspx?mid={0}&ItemID={1}&{2}", moduleID, itemID, query);
	}
}

namespace MILAVIA.Portal.Components.Security
{
	public class PortalIdentity
	{
		public string Email;
		public bool IsAuthenticated => Email.Length > 0;
	}

	public class PortalUser
	{
		public PortalIdentity Identity;
	}

	public static class PortalSecurity
	{
		// The e-mail in the request's PortalUser cookie; without it, an anonymous user with an empty Email.
		public static PortalUser CurrentUser => new PortalUser { Identity = new PortalIdentity {
			Email = HttpContext.Current.Request.Cookies["PortalUser"]?.Value ?? "" } };
	}
}
