/*
 * Serves the person views; Create receives a model-bound Person but renders its view without
 * passing a model.
 */
using System;
using System.Web;
using System.Web.Mvc;
using MvcMicrodata.Infrastructure.Extensions;

namespace MvcMicrodata.Models
{
    public class PersonController : Controller
    {
        public ActionResult Index()
        {

            return View();
        }

        public ActionResult Create(Person person)
        {
            return View();
        }

    }
}
