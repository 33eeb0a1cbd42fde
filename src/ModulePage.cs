using System;
using System.Web.UI;

namespace MILAVIA.Portal.Modules.SUPPORT
{
    /// <summary>
    /// The pages that Main loads from ?page= as Controls/{page}.ascx.
    /// </summary>
    public enum ModulePages
    {
        Topic,
        Message,
        AddEditTopic,
        Monitor
    }

    /// <summary>
    /// A page of the module, loaded by Main.
    /// </summary>
    public class ModulePage : UserControl
    {
        public Main ParentControl { get; set; }

        public int ModuleID
        {
            get { return ParentControl.ModuleID; }
        }

        public int ItemID
        {
            get { return Convert.ToInt32(Request.QueryString["ItemID"]); }
        }
    }

    public class AddEditItemControl : ModulePage
    {
    }
}
