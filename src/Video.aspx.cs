/*
 * Code-behind for the Video page, with an empty load handler.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SylaFen
{
    public partial class Video : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
