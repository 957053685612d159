/*
 * Master page that makes responses expire at the start of the next month.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SylaFen
{
    public partial class SiteMaster : MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // AddMonths rolls month 12 over to month 1 of the next year; the time is midnight
            // local time.
            var nextMonth = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).AddMonths(1);
            Response.Cache.SetExpires(nextMonth);
        }
    }

}
