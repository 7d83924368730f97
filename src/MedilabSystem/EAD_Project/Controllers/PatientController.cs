/*
 * Serves the patient's pages, gated on Session["Patient"] from HomeController's Login, and records
 * appointment requests. Choosing a doctor through Appointment_request_new or Request1 stores that
 * doctor's id in Session["d_id"]. Service later combines it with the patient id in Session["uid"]
 * and the submitted fields into a new Request2 row, which the doctor sees on D_Home and
 * View_requests. P_home and Service both hand the full doctor list to the P_home view.
 */
using EAD_Project.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace EAD_Project.Controllers
{
    public class PatientController : Controller
    {
        private MedilabDatabaseEntities2 db = new MedilabDatabaseEntities2();

        public ActionResult Index()
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }

        public ActionResult Appointment_request_new(int id)
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
            {
                // The chosen doctor id waits in the session until Service creates the request, so
                // this action or Request1 must run first.
                Session["d_id"] = id;
                return View();
            }
        }
        public ActionResult P_about()
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }
        public ActionResult P_contact()
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
                return View();
        }
        public ActionResult P_home()
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
            {
                var model = db.Doctors.ToList();
                ViewBag.Doctors = model;
                return View();
            }
        }
        public ActionResult Request1(int id)
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
            {
                Session["d_id"] = id;
                // Renders the Patient view rather than a view named Request1.
                return View("Patient");
            }
        }
        public ActionResult Patient()
        {
            return View();
        }
        public ActionResult Service(String symptoms, String issues, String status)
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/login");
            }
            else
            {

                Request2 request = new Request2();
                // Both casts depend on earlier steps: d_id comes from choosing a doctor and uid
                // from Login, and a missing key makes the unboxing throw.
                request.D_id = (int)(Session["d_id"]);
                request.P_id = (int)(Session["uid"]);
                request.Issue = issues;
                // The symptoms argument is stored in SymptomDuration, and issues goes into Issue.
                request.SymptomDuration= symptoms;
                request.AppointmentStatus = status;
                db.Request2.Add(request);
                db.SaveChanges();

                // The doctor list is reloaded because the P_home view reads ViewBag.Doctors, which
                // lasts only for the current request.
                var model = db.Doctors.ToList();
                ViewBag.Doctors = model;
                return View("P_home");
            }
        }
        public ActionResult View_doctors()
        {
            if (Session["Patient"] == null)
            {
                return Redirect("~/Home/Login");
            }
            else
                return View();
        }

        public ActionResult Logout()
        {
            Session["Patient"] = null;
            Session.Abandon();
            return Redirect("~/Home/Login");

        }

    }
}
