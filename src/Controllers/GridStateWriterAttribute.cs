/*
 * Compares a grid's posted paging, sorting, filtering and grouping values with a cookie named by
 * the attribute argument, before the action runs. If no cookie exists or any field differs, a new
 * cookie holding the form values is written. If every field matches, the same cookie name is sent
 * back with an expiry date in the past.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace TelerikGridState.Controllers
{
    public class GridStateWriterAttribute : ActionFilterAttribute
    {
        private string _gridKey;
        private string[] additionalValues;
        public GridStateWriterAttribute(string gridKey)
        {
            _gridKey = gridKey;
            
        }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            base.OnActionExecuting(filterContext);
            HttpRequestBase request = filterContext.HttpContext.Request;

            bool areEqual = true;

            var form = request.Form;
            string[] fields = new string[4] { "page", "orderBy", "filter", "groupBy" };
            
            // The loop stops at the first mismatch, because one differing field is enough to
            // rewrite the cookie.
            if(request.Cookies[_gridKey]!=null)
            {
                var cookie = request.Cookies[_gridKey];
                foreach(var field in fields)
                {
                    if (AreEqual(form[field], cookie.Values[field]) == false)
                    {
                        areEqual = false;
                        break;
                    }
                }
            }
            else
                areEqual = false;

            if(!areEqual)
            {
                var cookie = new HttpCookie(_gridKey);
                foreach(var field in fields)
                {
                    cookie.Values[field] = form[field];
                }
                HttpContext.Current.Response.Cookies.Add(cookie);
            }
            else
            {
                var cookie = new HttpCookie(_gridKey);
                cookie.Expires = DateTime.Now.AddDays(-1d);
                filterContext.HttpContext.Response.Cookies.Add(cookie);
            }
        }

        private bool AreEqual(string formValue, string cookieValue)
        {
            // A field missing from the form reads as null, and null counts as a match for an empty
            // subkey. For example, a null form filter against a cookie filter of "" is equal.
            return formValue == cookieValue || (formValue==null && cookieValue == "");
        }
    }
}
