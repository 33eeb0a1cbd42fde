/*
 * Handles the form that starts a new support topic. On the first request it passes the module's ID
 * to the category list's data source. On update it saves a topic and then the topic's opening
 * message, and then it redirects to the topic list. The topic must be inserted first because the
 * message takes its TopicID from the saved topic. Cancel returns to the same list without saving
 * anything.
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
    /// Summary description for AddEditTopic
    /// </summary>
    public class AddEditTopic : AddEditItemControl
    {
        protected Label Label1;
        protected Label Label2;
        protected DropDownList ddlCategory;
        protected SqlDataSource sdsCategory;
        protected Label Label5;
        protected RadioButton rbPublicScope;
        protected RadioButton rbPrivateScope;
        protected Label Label3;
        protected TextBox txtTitle;
        protected Label Label4;
        protected FreeTextBoxControls.FreeTextBox txtContent;
        protected LinkButton btnUpdate;
        protected LinkButton btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Only the first request sets the ModuleID parameter of the category query.
                sdsCategory.SelectParameters["ModuleID"].DefaultValue = ModuleID.ToString();
            }
        }

        protected void btnUpdate_Click(object sender, EventArgs e)
        {
            Components.Topic topic = new Components.Topic();
            // If the drop-down has no items, SelectedValue is an empty string and Convert.ToInt32
            // throws a FormatException before anything is saved.
            topic.CategoryID = Convert.ToInt32(ddlCategory.SelectedValue);
            topic.Scope = this.rbPublicScope.Checked ? "Public" : "Private";
            // The title and content are stored HTML-encoded, and the Message page decodes the
            // title again for display.
            topic.Title = HttpUtility.HtmlEncode(this.txtTitle.Text);
            // Status 0 selects the topic_new icon in StatusImage.GetImageUrl.
            topic.Status = 0;
            topic.CreatedBy = PortalSecurity.CurrentUser.Identity.Email;
            topic.CreatedDate = DateTime.Now;

            topic.Insert();

            Components.Message message = new Components.Message();
            // topic.ID is read after Insert, so the message points at the row that was just saved.
            message.TopicID = topic.ID;
            message.Memo = HttpUtility.HtmlEncode(txtContent.Text);
            message.CreatedBy = topic.CreatedBy;
            message.CreatedDate = topic.CreatedDate;
            message.Insert();

            // Item ID 0 with the Topic page leads back to the module's topic list rather than to a
            // single item.
            string url = HttpUrlBuilder.BuildUrl(ModuleID, 0, ModulePages.Topic);
            Response.Redirect(url);
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            string url = HttpUrlBuilder.BuildUrl(ModuleID, 0, ModulePages.Topic);
            Response.Redirect(url);
        }
    }
}
