/*
 * Signs users in against the credentials FormsAuthentication keeps in configuration. On success it
 * sets the auth cookie and redirects to the given return URL or to the patient list. A failed
 * attempt redisplays the form with an error.
 */
using System;
using System.Web.Mvc;
using System.Web.Security;

namespace EHRForce.Controllers {
    public class AccountController : Controller {

        //
        // GET: /Account/LogOn
        public ActionResult LogOn()
        {
            return View();
        }

        //
        // POST: /Account/LogOn
        [AcceptVerbs(HttpVerbs.Post)]
        public ActionResult LogOn(string userName, string password, string returnUrl)
        {
            if (String.IsNullOrEmpty(userName) || String.IsNullOrEmpty(password)
                || !FormsAuthentication.Authenticate(userName, password))
            {
                ModelState.AddModelError("_FORM", "The user name or password provided is incorrect.");
                return View();
            }

            // Passing false makes the cookie last only for the browser session.
            FormsAuthentication.SetAuthCookie(userName, false);
            if (!String.IsNullOrEmpty(returnUrl))
                return Redirect(returnUrl);

            return RedirectToAction("Index", "Patients");
        }

    }
}
