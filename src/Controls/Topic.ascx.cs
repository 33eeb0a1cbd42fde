/*
 * Lists support topics for the module and opens one when its row is selected. On the first request
 * it sets the data source's ModuleID parameter, and for signed-in users it also sets CreatedBy to
 * the current identity's email. Selecting a row builds a Message page URL from that row's data key
 * and redirects to it.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using MILAVIA.Portal.Modules.SUPPORT;
using MILAVIA.Portal.Components;
using MILAVIA.Portal.Components.Security;
using MILAVIA.Portal.Components.Helpers;
using MILAVIA.Portal.Modules.SUPPORT.Components;
using MILAVIA.Portal.Components.UI;
namespace MILAVIA.Portal.Modules.SUPPORT.Controls
{
    /// <summary>
    /// Summary description for Topic
    /// </summary>
    public class Topic : ModulePage
    {
        protected GridView gvTopic;
        protected SqlDataSource sdsTopic;
        protected Image Image1;
        protected Label Label1;
        protected Image Image2;
        protected Label Label2;
        protected Image Image3;
        protected Label Label3;
        protected Image Image4;
        protected Label Label4;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                sdsTopic.SelectParameters["ModuleID"].DefaultValue = ModuleID.ToString();
                if (PortalSecurity.CurrentUser.Identity.IsAuthenticated)
                {
                    // Anonymous visitors skip this step, so this code leaves CreatedBy unset for
                    // them.
                    sdsTopic.SelectParameters["CreatedBy"].DefaultValue = PortalSecurity.CurrentUser.Identity.Email;
                }
            }
        }

        /// <summary>
        /// Row commands are accepted here but do nothing.
        /// </summary>
        protected void gvTopic_RowCommand(object sender, GridViewCommandEventArgs e)
        {

        }

        protected void gvTopic_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedDataKey is null when no row is selected, and then no redirect happens.
            if (gvTopic.SelectedDataKey != null)
            {
                // The row's key becomes the item ID in the URL, and the Message page uses it as
                // ItemID to load the topic.
                string url = HttpUrlBuilder.BuildUrl(ModuleID, Convert.ToInt32(gvTopic.SelectedDataKey.Value), ModulePages.Message);
                Response.Redirect(url);
            }
        }
    }
}
