// Stands in for Telerik's grid library for ASP.NET MVC, which no registry here serves.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// Answers a view of a GridModel with JSON { data, total }: its rows filtered, sorted, paged and
    /// grouped by the posted filter, groupBy, orderBy, page and size values.
    /// </summary>
    public class GridActionAttribute : ActionFilterAttribute
    {
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            var view = filterContext.Result as ViewResultBase;
            var model = view == null ? null : view.ViewData.Model as GridModel;
            if (model == null)
                return;

            var form = filterContext.HttpContext.Request.Form;
            var rows = model.Data.Cast<object>();

            // Each filter term is Member~op~value, a string value standing in single quotes.
            foreach (var term in Split(form["filter"], "~and~"))
            {
                var parts = term.Split(new[] { '~' }, 3);
                var text = parts[2].StartsWith("'") ? parts[2].Substring(1, parts[2].Length - 2) : parts[2];
                rows = rows.Where(row => Matches(row, parts[0], parts[1], text));
            }

            // Groups are sorted first, then the orderBy members; each is Member-asc or Member-desc. The
            // sorts are stable, so sorting by the last member first leaves the first one leading.
            var groups = Split(form["groupBy"], "~");
            foreach (var sort in groups.Concat(Split(form["orderBy"], "~")).Reverse())
            {
                var member = sort.Split('-')[0];
                Func<object, object> key = row => Value(row, member);
                rows = sort.EndsWith("-desc") ? rows.OrderByDescending(key) : rows.OrderBy(key);
            }

            var all = rows.ToList();
            int page = string.IsNullOrEmpty(form["page"]) ? 1 : int.Parse(form["page"]);
            int size = string.IsNullOrEmpty(form["size"]) ? 10 : int.Parse(form["size"]);
            var data = Group(all.Skip((page - 1) * size).Take(size), groups.Select(g => g.Split('-')[0]));
            filterContext.Result = new JsonResult { Data = new { data = data, total = all.Count } };
        }

        private static string[] Split(string value, string separator)
        {
            return (value ?? "").Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static object Value(object row, string member)
        {
            return row.GetType().GetProperty(member).GetValue(row, null);
        }

        private static bool Matches(object row, string member, string op, string text)
        {
            var property = row.GetType().GetProperty(member);
            var actual = property.GetValue(row, null);
            var order = Comparer<object>.Default.Compare(actual, Convert.ChangeType(text, property.PropertyType));
            switch (op)
            {
                case "eq": return order == 0;
                case "ne": return order != 0;
                case "lt": return order < 0;
                case "le": return order <= 0;
                case "gt": return order > 0;
                case "ge": return order >= 0;
                case "startswith": return actual.ToString().StartsWith(text);
                case "endswith": return actual.ToString().EndsWith(text);
                case "contains": return actual.ToString().Contains(text);
            }
            throw new NotSupportedException(op);
        }

        // Rows grouped by the first member as { Key, Items }, the Items by each further member in turn.
        private static IEnumerable Group(IEnumerable<object> rows, IEnumerable<string> members)
        {
            if (!members.Any())
                return rows;
            return rows.GroupBy(row => Value(row, members.First()))
                .Select(g => new { Key = g.Key, Items = Group(g, members.Skip(1)) });
        }
    }
}
