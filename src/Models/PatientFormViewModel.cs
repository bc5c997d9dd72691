/*
 * Wraps a single patient for passing to the patient form.
 */
namespace EHRForce.Models {
	public class PatientFormViewModel {

		public Patient Patient { get; private set; }

		public PatientFormViewModel(Patient patient) {
			Patient = patient;
		}
	}
}
