/*
 * Handles public pages, registration and sign-in for both roles. The POST Login looks for a doctor
 * matching first name, last name and password, then for a patient. It stores the role key plus the
 * matched id in Session["uid"], and DoctorController and PatientController read those keys to gate
 * access and scope their queries. Add_doctor_new and Add_patient_new save the bound entity when
 * model validation passes.
 */
using EAD_Project.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;
namespace EAD_Project.Controllers
{
    public class HomeController : Controller
    {
        private MedilabDatabaseEntities2 db = new MedilabDatabaseEntities2();
        
        public ActionResult Index()
        {
            return View();
        }
        [HttpGet]
        public ActionResult Login_new()
        {
            return View();
        }
        [HttpGet]
        public ActionResult Login()
        {
            // GET Login and Login_new render the same view, so the redirects to ~/Home/login from
            // the other controllers land on this form.
            return View("Login_new");
        }
        [HttpPost]
        public ActionResult Login(string fname,string lname,string password)
        {

      
            // Any missing field re-renders the form with the message and the names typed so far;
            // the password is not echoed back.
            if (fname == null || lname == null || password == null)
            {
                ViewBag.Msg = "Please fill all the fields.";
                ViewBag.Fname = fname;
                ViewBag.Lname = lname;
                return View("Login_new");
            }
            else
            {
                // The doctor table is checked first, so credentials that match both a doctor and a
                // patient sign in as the doctor.
                var Doctor = db.Doctors.Where(d => d.FirstName.Equals(fname) && d.LastName.Equals(lname) && d.Password.Equals(password)).FirstOrDefault();
                if (Doctor == null)
                {
                  var  Patient = db.Patients.Where(p => p.FirstName.Equals(fname) && p.LastName.Equals(lname) && p.Password.Equals(password)).FirstOrDefault();
                    if(Patient == null)
                    {
                        ViewBag.Msg = "Invalid User";
                        ViewBag.Fname = fname;
                        ViewBag.Lname = lname;
                        return View("Login_new");
                    } else
                    {
                        // Session["Patient"] holds the first name and uid holds P_id;
                        // PatientController.Service reads uid as the new request's P_id.
                        Session["Patient"] = fname;
                        ViewBag.Msg = "Valid User";
                        Session["uid"] = Patient.P_id;
                        return Redirect("/Patient/P_home");
                    }
                    
                 }
                else  
                {
                    Session["Doctor"] = fname;
                    Session["uid"] = Doctor.D_id;
                    return Redirect("/Doctor/D_Home");
                }
            }
        }
        public ActionResult Home()
        {
            return View();
        }
        public ActionResult About()
        {
           
            return View();
        }
      
        public ActionResult Contact()
        {
           
            return View();
        }
        public ActionResult Signup()
        {
            return View();
        }
        public ActionResult Add_doctor_new()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Add_doctor_new(Doctor dc)
        {
            // When validation fails, the entered doctor is passed back so the form redisplays its
            // values with the errors.
            if (ModelState.IsValid)
            {
                db.Doctors.Add(dc);
                db.SaveChanges();
                return RedirectToAction("Index");
            }

            return View(dc);
        }
        public ActionResult Add_patient_new()
        {
            return View();
        }
        [HttpPost]
        public ActionResult Add_patient_new(Patient pt)
        {
            // Invalid input returns the same patient to the form instead of saving.
            if (ModelState.IsValid)
            {
                db.Patients.Add(pt);
                db.SaveChanges();

                return RedirectToAction("Index");
            }

            return View(pt);
        }

    }
}
