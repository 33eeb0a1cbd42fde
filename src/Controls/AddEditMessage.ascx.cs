/*
 * Code-behind for a message form with a category drop-down and its data source, public and private
 * scope radio buttons, a title box, a rich-text content editor, and update and cancel buttons.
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
    /// Summary description for AddEditMessage
    /// </summary>
    public class AddEditMessage : UserControl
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

        /// <summary>
        /// Page_Load is empty and the class declares no click handlers, so nothing here responds to
        /// the update or cancel buttons.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
