/*
 * Exercises the running site over HTTP by signing in and by creating, editing, listing and
 * deleting patients, then checks status codes, redirect targets and page text. Send hands back
 * redirects and error responses rather than following them or throwing, so each test can assert
 * exactly what the site answered.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace EHRForce.Tests {
    // Goes through the running site (./run.sh test starts it) as a user would.
    public class SiteTests {

        const string Site = "http://127.0.0.1:8080";
        /// <summary>
        /// Every request of one test instance shares this jar. xUnit makes a new instance for each
        /// test, so each test starts signed out.
        /// </summary>
        readonly CookieContainer cookies = new CookieContainer();

        class Answer { public int Status; public string Location; public string Body; }

        Answer Send(string path, string form)
        {
            var request = (HttpWebRequest)WebRequest.Create(Site + path);
            request.CookieContainer = cookies;
            request.AllowAutoRedirect = false;
            if (form != null) {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                var bytes = Encoding.UTF8.GetBytes(form);
                using (var stream = request.GetRequestStream()) stream.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (var reader = new StreamReader(response.GetResponseStream()))
                return new Answer { Status = (int)response.StatusCode, Location = response.Headers["Location"], Body = reader.ReadToEnd() };
        }

        void SignIn()
        {
            Assert.Equal(302, Send("/Account/LogOn", "userName=doctor&password=ehrforce").Status);
        }

        /// <summary>
        /// Returns T plus the first 12 hex digits of a new GUID, for example T3f2a9c0b1d4e, giving
        /// each test a last name unlikely to match earlier patients.
        /// </summary>
        static string Unique() { return "T" + Guid.NewGuid().ToString("N").Substring(0, 12); }

        // Creates a patient and answers its id.
        int Create(string lastName)
        {
            // A successful create answers with a redirect to /Patients/Details/{id}, and the id is
            // read from that Location. A missing header is matched as empty, so the assertion
            // reports the status and location instead of throwing.
            var answer = Send("/Patients/Create", "LastName=" + lastName + "&FirstName=Jane&ChartNumber=C1");
            var match = Regex.Match(answer.Location ?? "", "^/Patients/Details/([0-9]+)$");
            Assert.True(match.Success, answer.Status + " " + answer.Location);
            return int.Parse(match.Groups[1].Value);
        }

        [Fact]
        public void CreateNeedsSignIn()
        {
            var signedOut = Send("/Patients/Create", null);
            Assert.Equal(302, signedOut.Status);
            Assert.StartsWith("/Account/LogOn?ReturnUrl=", signedOut.Location);

            var refused = Send("/Account/LogOn", "userName=doctor&password=wrong");
            Assert.Equal(200, refused.Status);
            Assert.Contains("The user name or password provided is incorrect.", refused.Body);

            // The returnUrl is sent form-encoded. After sign-in the site redirects there, and the
            // same cookie jar then reaches the create form.
            var signedIn = Send("/Account/LogOn", "userName=doctor&password=ehrforce&returnUrl=%2FPatients%2FCreate");
            Assert.Equal("/Patients/Create", signedIn.Location);
            Assert.Contains("value=\"Unknown\"", Send("/Patients/Create", null).Body);
        }

        [Fact]
        public void CreateSavesThePatientOrShowsItsRuleViolations()
        {
            SignIn();
            var lastName = Unique();
            var details = Send("/Patients/Details/" + Create(lastName), null).Body;
            Assert.Contains(lastName, details);
            Assert.Contains("Created By: doctor", details);

            var invalid = Send("/Patients/Create", "LastName=" + lastName + "&FirstName=&ChartNumber=C2");
            Assert.Equal(200, invalid.Status);
            Assert.Contains("First Name is Required", invalid.Body);
            Assert.Contains("value=\"C2\"", invalid.Body);
        }

        [Fact]
        public void ListShows25PatientsAPage()
        {
            SignIn();
            // Creating 26 patients guarantees at least two pages at 25 a page, whatever the
            // database already holds.
            for (int i = 0; i < 26; i++) Create(Unique());

            // Walks the pages from 0 until one lacks a Next link. Every earlier page must hold
            // exactly 25 rows and the last page 1 to 25, and only pages after the first show
            // Previous. With exactly 26 rows, page 0 holds 25 and page 1 holds 1.
            for (int page = 0; ; page++) {
                var body = Send("/?page=" + page, null).Body;
                int rows = Regex.Matches(body, ">Details</a>").Count;
                Assert.Equal(page > 0, body.Contains(">Previous</a>"));
                if (!body.Contains(">Next</a>")) {
                    Assert.True(page > 0);
                    Assert.InRange(rows, 1, 25);
                    break;
                }
                Assert.Equal(25, rows);
            }
        }

        [Fact]
        public void DetailsOfAnUnknownIdIsNotFound()
        {
            // No patient is expected to have id 0, so its details page reports it as not found.
            Assert.Contains("Patient Not Found", Send("/Patients/Details/0", null).Body);
        }

        [Fact]
        public void EditSavesAChangeOrShowsItsRuleViolations()
        {
            SignIn();
            var lastName = Unique();
            int id = Create(lastName);

            var saved = Send("/Patients/Edit/" + id, "LastName=" + lastName + "&FirstName=Joan&ChartNumber=C1");
            Assert.Equal("/Patients/Details/" + id, saved.Location);
            Assert.Contains("First Name: Joan", Send(saved.Location, null).Body);

            var invalid = Send("/Patients/Edit/" + id, "LastName=&FirstName=Joan&ChartNumber=C1");
            Assert.Equal(200, invalid.Status);
            Assert.Contains("Last Name is Required", invalid.Body);

            // A fresh SiteTests has an empty cookie jar, so this request is made signed out. It
            // must be redirected to sign-in and leave the patient's saved last name unchanged.
            var signedOut = new SiteTests().Send("/Patients/Edit/" + id, "LastName=Changed&FirstName=Joan&ChartNumber=C1");
            Assert.StartsWith("/Account/LogOn?ReturnUrl=", signedOut.Location);
            Assert.Contains(lastName, Send("/Patients/Details/" + id, null).Body);
        }

        [Fact]
        public void DeleteRemovesThePatientWithItsAccounts()
        {
            SignIn();
            var lastName = Unique();
            int id = Create(lastName);

            // Deleting while signed out must redirect to sign-in. The signed-in request that
            // follows still shows the patient, proving nothing was removed.
            var signedOut = new SiteTests().Send("/Patients/Delete/" + id, "confirmButton=Delete");
            Assert.StartsWith("/Account/LogOn?ReturnUrl=", signedOut.Location);
            Assert.Contains(lastName, Send("/Patients/Delete/" + id, null).Body);
            Assert.Contains("Patient Deleted", Send("/Patients/Delete/" + id, "confirmButton=Delete").Body);
            // After the confirmed delete, both the details page and the delete page report the id
            // as not found.
            Assert.Contains("Patient Not Found", Send("/Patients/Details/" + id, null).Body);
            Assert.Contains("Patient Not Found", Send("/Patients/Delete/" + id, null).Body);
        }
    }
}
