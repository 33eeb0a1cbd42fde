/*
 * Hosts the support module. At init it points the two header links at the AddEditTopic and Monitor
 * pages. On each load it picks a child page from the "page" query-string value, defaulting to
 * Topic, loads the matching control from the module's Controls folder, and adds it under this
 * control.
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
namespace MILAVIA.Portal.Modules.SUPPORT
{
    public class Main : PortalModuleControl
    {
        protected HyperLink hlSendQuestion;
        protected HyperLink hlMonitor;

        void LoadModulePage()
        {
            string pageName = Request.QueryString["page"];
            ModulePages page;
            if (pageName == null)
            {
                page = ModulePages.Topic;
            }
            else
            {
                // Parsing ignores case, and a name that is not a ModulePages member makes
                // Enum.Parse throw an ArgumentException.
                page = (ModulePages)Enum.Parse(typeof(ModulePages), pageName, true);
            }

            // For example, page=message parses to ModulePages.Message, which formats as its member
            // name and gives ~/Modules/SUPPORT/Controls/Message.ascx.
            string ctlPath = string.Format("{0}Controls/{1}.ascx", "~/Modules/SUPPORT/", page);
            ModulePage modulePage = (ModulePage)LoadControl(ctlPath);
            modulePage.ParentControl = this;
            this.Controls.Add(modulePage);
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            hlSendQuestion.NavigateUrl = HttpUrlBuilder.BuildAddEditUrl(this.ModuleID, 0, "page=AddEditTopic");
            hlMonitor.NavigateUrl = HttpUrlBuilder.BuildAddEditUrl(this.ModuleID, 0, "page=Monitor");
        }

        protected void Page_Load(object sender, EventArgs e)
        {            
            // This runs on every request, including postbacks, because a dynamically loaded
            // control must be added again each time for its events, such as btnUpdate_Click, to
            // fire.
            LoadModulePage();
        }
    }
}
