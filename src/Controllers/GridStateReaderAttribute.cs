/*
 * Copies a grid's saved paging, sorting, filtering and grouping state from a request cookie into
 * view data before the action runs. The cookie name comes from the attribute argument, and the
 * four subkeys are the ones GridStateWriterAttribute writes.
 */
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;
using System.Web.Mvc.Ajax;

namespace TelerikGridState.Controllers
{
    public class GridStateReaderAttribute : ActionFilterAttribute
    {

        private string _gridKey;
        public GridStateReaderAttribute(string gridKey)
        {
            _gridKey = gridKey;
        }
        
        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            base.OnActionExecuting(filterContext);
            ViewDataDictionary vdict = filterContext.Controller.ViewData;
            var request = filterContext.HttpContext.Request;

            string[] fields = new string[4] { "page", "orderBy", "filter", "groupBy" };
            // Without the cookie, every field is set to an empty string, so the view always finds
            // all four keys.
            if (request.Cookies[_gridKey]!=null)
            {
                var cookie = request.Cookies[_gridKey];
                foreach(string field in fields)
                    vdict[field] = cookie.Values[field];
            }
            else
            {
                foreach(string field in fields)
                    vdict[field] = "";
            }
        }

    }
}
