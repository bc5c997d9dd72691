/*
 * Adds each rule violation to model state as an error keyed by the violation's property name.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using EHRForce.Models;

namespace EHRForce.Helpers {
	public static class ModelStateHelpers {

		public static void AddRuleViolations(this ModelStateDictionary modelState, IEnumerable<RuleViolation> errors) {
			foreach (RuleViolation issue in errors) {
				modelState.AddModelError(issue.PropertyName, issue.ErrorMessage);
			}
		}
	}
}
