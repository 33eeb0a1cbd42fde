/*
 * Code-behind for a grid of questions. On the first request only, it passes this module's ID into
 * the question data source's ModuleID parameter, so the query runs for the current module.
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
    /// Summary description for Monitor
    /// </summary>
    public class Monitor : AddEditItemControl
    {
        protected GridView gvQuestion;
        protected SqlDataSource sdsQuestion;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Unlike Topic, this sets no CreatedBy value, so this code does not narrow the
                // query to the current user.
                sdsQuestion.SelectParameters["ModuleID"].DefaultValue = ModuleID.ToString();
            }
        }
    }
}
