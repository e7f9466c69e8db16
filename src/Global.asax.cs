/*
 * Starts the MVC application by registering areas, a global error-handling filter and the routes.
 * Requests for .axd resources are excluded from routing, and other URLs map to controller, action
 * and an optional id, defaulting to Home and Index.
 */
using System;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace TelerikGridState
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void RegisterGlobalFilters(GlobalFilterCollection filters)
        {
            filters.Add(new HandleErrorAttribute());
        }

        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default", // Route name
                "{controller}/{action}/{id}", // URL with parameters
                new { controller = "Home", action = "Index", id = UrlParameter.Optional } // Parameter defaults
            );

        }

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            // Filters and routes are added once at startup to the shared global collections.
            RegisterGlobalFilters(GlobalFilters.Filters);
            RegisterRoutes(RouteTable.Routes);
        }
    }
}
