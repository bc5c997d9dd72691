/*
 * Checks that a blank Patient reports violations for LastName, FirstName and ChartNumber, in that
 * order, and is invalid, while a patient with all three set has none and is valid.
 */
using System.Linq;
using EHRForce.Models;
using Xunit;

namespace EHRForce.Tests {
    public class PatientTests {

        [Fact]
        public void RulesRequireLastNameFirstNameAndChartNumber()
        {
            var empty = new Patient();
            Assert.Equal(new[] { "LastName", "FirstName", "ChartNumber" },
                empty.GetRuleViolations().Select(v => v.PropertyName));
            Assert.False(empty.IsValid);

            var patient = new Patient() { LastName = "Doe", FirstName = "Jane", ChartNumber = "C1" };
            Assert.Empty(patient.GetRuleViolations());
            Assert.True(patient.IsValid);
        }
    }
}
