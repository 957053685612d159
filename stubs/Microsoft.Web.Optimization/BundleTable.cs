// Stand-in for the Microsoft.Web.Optimization package, which no registry serves: only the members
// this site calls. Default bundles answer "<folder>/css" and "<folder>/js" with that folder's .css
// or .js files joined.
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Routing;

namespace Microsoft.Web.Optimization
{
    public static class BundleTable
    {
        public static readonly BundleCollection Bundles = new BundleCollection();
    }

    public class BundleCollection : IRouteHandler, IHttpHandler
    {
        public void EnableDefaultBundles()
        {
            var constraints = new RouteValueDictionary { { "bundle", "(.*/)?(css|js)" } };
            RouteTable.Routes.Add(new Route("{*bundle}", null, constraints, this));
        }

        public IHttpHandler GetHttpHandler(RequestContext requestContext)
        {
            return this;
        }

        public bool IsReusable
        {
            get { return true; }
        }

        public void ProcessRequest(HttpContext context)
        {
            var path = context.Server.MapPath(context.Request.Path);
            var extension = Path.GetFileName(path);
            context.Response.ContentType = extension == "css" ? "text/css" : "text/javascript";
            foreach (var file in Directory.GetFiles(Path.GetDirectoryName(path), "*." + extension).OrderBy(f => f))
            {
                context.Response.WriteFile(file);
                context.Response.Write("\n");
            }
        }
    }
}
