/*
 * TextBox whose CssClass is forced to "super" during Init, after the base Init.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SylaFen
{
    public class SuperTextBox : TextBox
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            CssClass = "super";
        }
    }
}
