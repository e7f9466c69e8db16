// Stands in for Telerik's grid library for ASP.NET MVC, which no registry here serves.
using System.Collections;

namespace Telerik.Web.Mvc
{
    /// <summary>
    /// The rows of a grid, before GridAction filters, sorts, groups and pages them.
    /// </summary>
    public class GridModel
    {
        public GridModel(IEnumerable data)
        {
            Data = data;
        }

        public IEnumerable Data { get; private set; }
    }
}
