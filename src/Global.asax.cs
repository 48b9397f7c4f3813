/*
 * Configures the web application at startup: registers areas, a global error-handling filter and
 * the routes, then swaps in the microdata-aware metadata provider. Because the provider is
 * assigned once here, every later ModelMetadata lookup, including those made by the microdata
 * helpers, runs through MicrodataModelMetadataProvider.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using MvcMicrodata.Infrastructure;
using MvcMicrodata.Models;

namespace MvcMicrodata
{
    // Note: For instructions on enabling IIS6 or IIS7 classic mode, 
    // visit http://go.microsoft.com/?LinkId=9394801

    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            // An empty path resolves to Person/Create, and id may be left out.
            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Person", action = "Create", id = UrlParameter.Optional } // Parameter defaults
            );

        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);

            ModelMetadataProviders.Current = new MicrodataModelMetadataProvider();
            
        }
    }
}
