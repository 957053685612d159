namespace SylaFen
{
    public partial class HealthMonitoring
    {
        protected global::System.Web.UI.WebControls.Button btnThrow;
    }
}
