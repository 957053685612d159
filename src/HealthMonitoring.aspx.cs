/*
 * Page with a button whose click handler throws NotImplementedException.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SylaFen
{
    public partial class HealthMonitoring : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The handler is attached on every load, and the button's click is raised after Load.
            btnThrow.Click += btnThrow_Click;
        }

        void btnThrow_Click(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
