/*
 * Shows the header of a topic's message thread. On the first request it loads the topic named by
 * ItemID, then that topic's category, and fills the category and title boxes. The message list is
 * not bound by code in this class.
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
    /// Summary description for Message
    /// </summary>
    public class Message : ModulePage
    {
        protected Label Label1;
        protected Label Label2;
        protected TextBox txtCategory;
        protected Label Label3;
        protected TextBox txtTopicTitle;
        protected SqlDataSource sdsMessage;
        protected DataList dlMessage;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {
                Components.Topic topic = Components.Topic.Load(this.ItemID);
                // If no topic matches ItemID, both boxes stay empty.
                if (topic != null)
                {
                    Category cat = Category.Load(topic.CategoryID);
                    // A missing category leaves the category box blank rather than throwing.
                    this.txtCategory.Text = cat != null ? cat.Title : string.Empty;
                    // AddEditTopic stores titles HTML-encoded, so decoding here shows the text as
                    // the user typed it.
                    this.txtTopicTitle.Text = HttpUtility.HtmlDecode(topic.Title);
                }
            }
        }
    }
}
