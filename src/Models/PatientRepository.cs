/*
 * Wraps one LINQ to SQL data context: reads run at once, while Add and Delete only queue changes
 * until Save submits them together.
 */
using System.Linq;
using System.Data.Linq;

namespace EHRForce.Models {
	public class PatientRepository {

		private EHRForceDataContext db = new EHRForceDataContext();

		public IQueryable<Patient> FindAllPatients() {
			return db.Patients;
		}

		public Patient GetPatient(int id) {
			// Returns null when no patient has this id.
			return db.Patients.SingleOrDefault(d => d.PatientUID == id);
		}

		public void Add(Patient patient) {
			db.Patients.InsertOnSubmit(patient);
		}

		public void Delete(Patient patient) {
      // To avoid foreign key constraint violations, delete dependent records first
      db.PtAccounts.DeleteAllOnSubmit(patient.PtAccounts);
			db.Patients.DeleteOnSubmit(patient);
		}

		public void Save() {
			db.SubmitChanges();
		}

	}

}
