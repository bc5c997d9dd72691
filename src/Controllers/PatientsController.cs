/*
 * Handles web requests to list, view, create, edit and delete patients through one
 * PatientRepository, whose Save commits the queued changes. GET actions load a patient and render
 * it, or render NotFound when the id matches nothing. POST actions bind form data, save, and
 * redirect to Details; if that fails they put the patient's rule violations into ModelState and
 * show the form again.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using EHRForce.Models;
using EHRForce.Helpers;

namespace EHRForce.Controllers {
    public class PatientsController : Controller {

        PatientRepository patientRepository = new PatientRepository();

        //
        // GET: /Patient/
        public ActionResult Index(int? page)
        {
            // Pages start at 0, so a request with no page shows the first 25 patients; the query
            // goes to PaginatedList unexecuted.
            return View(new PaginatedList<Patient>(patientRepository.FindAllPatients(), page ?? 0, 25));
        }

        //
        // GET: /Patient/Details/5
        public ActionResult Details(int id) {
            var patient = patientRepository.GetPatient(id);
            if (patient == null)
                return View("NotFound");

            return View(patient);
        }

        //
        // GET: /Patient/Edit/5
        [Authorize()]
        public ActionResult Edit(int id) {
            var patient = patientRepository.GetPatient(id);
            if (patient == null)
                return View("NotFound");

            return View(new PatientFormViewModel(patient));
        }

        //
        // POST: /Patient/Edit/5
        [AcceptVerbs(HttpVerbs.Post), Authorize()]
        public ActionResult Edit(int id, FormCollection formValues) {
            var patient = patientRepository.GetPatient(id);
            if (patient == null)
                return View("NotFound");

            try
            {
                // Copies the posted values onto the loaded entity, and Patient's Bind attribute
                // limits this to the fields it lists.
                UpdateModel(patient);
                patientRepository.Save();
                return RedirectToAction("Details", new { id = patient.PatientUID });
            }
            catch
            {
                // Failures from UpdateModel or Save (where Patient.OnValidate throws) land here. A
                // blank FirstName adds a FirstName error and the form is shown again; an error
                // that has no rule violation behind it leaves ModelState valid and is rethrown.
                ModelState.AddRuleViolations(patient.GetRuleViolations());
                if (ModelState.IsValid)
                    throw;
                return View(new PatientFormViewModel(patient));
            }
        }

        //
        // GET: /Patient/Create

        [Authorize()]
        public ActionResult Create()
        {
            var patient = new Patient() { LastName = "Unknown" };
            return View(new PatientFormViewModel(patient));
        } 

        //
        // POST: /Patient/Create

        [AcceptVerbs(HttpVerbs.Post), Authorize()]
        public ActionResult Create(Patient patient) {

            if (ModelState.IsValid)
            {
                try
                {
                    // The audit user is set in code because CreatedByUser is not among the
                    // bindable fields.
                    patient.CreatedByUser = User.Identity.Name;
                    var account = new PtAccount();
                    account.CreatedByUser = User.Identity.Name;
                    // Each new patient gets one account, and adding it runs Patient's attach
                    // callback so the account refers back to this patient and is saved with it.
                    patient.PtAccounts.Add(account);
                    patientRepository.Add(patient);
                    patientRepository.Save();
                    // PatientUID is an identity that is synced back on insert, so it holds the new
                    // id by the time of the redirect.
                    return RedirectToAction("Details", new { id = patient.PatientUID });
                }
                catch
                {
                    ModelState.AddRuleViolations(patient.GetRuleViolations());
                    if (ModelState.IsValid)
                        throw;
                }
            }
            return View(new PatientFormViewModel(patient));
        }

        //
        // GET: /Patient/Delete/5

        [Authorize()]
        public ActionResult Delete(int id) {
            var patient = patientRepository.GetPatient(id);

            if (patient == null)
                return View("NotFound");

            return View(patient);
        }

        //
        // POST: /Patient/Delete/5

        [AcceptVerbs(HttpVerbs.Post), Authorize()]
        public ActionResult Delete(int id, string confirmButton) {
            var patient = patientRepository.GetPatient(id);

            if (patient == null)
                return View("NotFound");

            // This also queues the patient's accounts for deletion, and nothing reaches the
            // database until Save.
            patientRepository.Delete(patient);
            patientRepository.Save();

            return View("Deleted");
        }

    }
}
