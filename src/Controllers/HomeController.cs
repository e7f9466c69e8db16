/*
 * Serves a demo grid page whose state is kept in the cookie named Main. Index gets the saved state
 * through the reader attribute, and _Index saves the posted state through the writer attribute.
 * Refresh fills the same four view data keys from its parameters.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Telerik.Web.Mvc;

namespace TelerikGridState.Controllers
{
    public class Test
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    public class HomeController : Controller
    {
        [GridStateReader("Main")]
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult Refresh(int currentPage, string orderBy, string filterBy, string groupBy)
        {
            ViewData["page"] = currentPage;
            ViewData["orderBy"] = orderBy;
            ViewData["filter"] = filterBy;
            ViewData["groupBy"] = groupBy;
            return View("Index");
        }

        [GridAction]
        [GridStateWriter("Main")]
        public ActionResult _Index()
        {
            List<Test> items = new List<Test>();

            // Builds 100 rows with Ids 0 to 99 and names "Name 0" to "Name 99", which are returned
            // wrapped in a GridModel.
            for (int i = 0; i < 100; i++)
            {
                items.Add(new Test { Id = i, Name = "Name " + i });
            }

            return View(new GridModel(items));
        }

        public ActionResult other()
        {
            return View();
        }
    }
}
