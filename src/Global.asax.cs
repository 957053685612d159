using System;
using System.Web.Routing;
using Microsoft.Web.Optimization;

namespace SylaFen
{
    public class Global : System.Web.HttpApplication
    {
        /// <summary>
        /// Routes map friendly URLs to pages; "routing/{year}/{country}" needs both segments to
        /// match.
        /// </summary>
        void Application_Start(object sender, EventArgs e)
        {
            // Code that runs on application startup
            RouteTable.Routes.MapPageRoute(
               "TagMapping",  // Route name
               "tagmapping2",// URL with parameters
               "~/tagmapping.aspx"  // Page name
                );
            RouteTable.Routes.MapPageRoute(
                "Routing",  // Route name
                "routing/{year}/{country}",// URL with parameters
                "~/routing.aspx"  // Page name
                );

            RouteTable.Routes.MapPageRoute(
                "Health",  // Route name
                "health",// URL with parameters
                "~/healthmonitoring.aspx"  // Page name
                );

            // The "optimize" route targets a page that must exist under that name for the route to
            // resolve.
            RouteTable.Routes.MapPageRoute(
                "Images",  // Route name
                "optimize",// URL with parameters
                "~/imageoptimization.aspx"  // Page name
                );


            RouteTable.Routes.MapPageRoute(
                "Video",  // Route name
                "video",// URL with parameters
                "~/video.aspx"  // Page name
                );

            // Default bundles are turned on after the routes are mapped.
            BundleTable.Bundles.EnableDefaultBundles();
        }
    }
}
