/*
 * Serves the doctor's pages, and every action except Logout redirects to the login page unless
 * Session["Doctor"] was set by HomeController's Login. D_Home and View_requests load the Request2
 * rows whose D_id equals the doctor id held in Session["uid"]. Done deletes one such row and
 * returns to View_requests. Logout ends the session, so later requests redirect to login.
 */
using EAD_Project.Models;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace EAD_Project.Controllers
{
    public class DoctorController : Controller
    {
        /// <summary>
        /// There is one entity context per controller instance, and MVC creates a controller per
        /// request, so tracked entities do not carry over between requests.
        /// </summary>
        private MedilabDatabaseEntities2 db = new MedilabDatabaseEntities2();
        public ActionResult Appointment()
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }
        public ActionResult D_about()
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }
        public ActionResult D_contact()
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }
        public ActionResult D_Home()
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
            {
                // Session["uid"] must hold a boxed int, which Login stores from D_id; unboxing
                // throws if the key is empty.
                int id = (int)(Session["uid"]);
                // ToList runs the query here, so the view gets a materialized list of this
                // doctor's requests.
                var model = db.Request2.Where(r => r.D_id == id).ToList();
                ViewBag.PatientInfo = model;
                return View();
            }
        }

        public ActionResult Done(int id)
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
            {
                // Find looks up by primary key and returns null for an unknown id. In that case
                // nothing is removed and the redirect still happens.
                Request2 model = db.Request2.Find(id);
                ViewBag.PatientInfo = model;
                if (model != null)
                {
                    db.Request2.Remove(model);
                    db.SaveChanges();
                }
                return RedirectToAction("View_requests");
            }
        }

       

        public ActionResult Doctor()
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }
        public ActionResult Generate_bill()
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }
        public ActionResult View_requests()
        {
            if (Session["Doctor"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
            {
                int id = (int)(Session["uid"]);
                var model = db.Request2.Where(r => r.D_id == id).ToList();
                ViewBag.PatientInfo = model;

                return View();
            }
        }
        public ActionResult Logout()
        {
            // Abandon drops every session value, including uid, once the request ends; clearing
            // Doctor first takes effect immediately.
            Session["Doctor"] = null;
            Session.Abandon();
            return Redirect("~/Home/Login");

        }
    }
}
