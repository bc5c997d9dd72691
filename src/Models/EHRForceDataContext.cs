/*
 * Gives LINQ to SQL access to the Patients and PtAccounts tables. It uses a connection built from
 * configuration and reads its mappings from the entity classes' attributes.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace EHRForce.Models {
	public class EHRForceDataContext : DataContext {

		/// <summary>
		/// A single static mapping source is shared by all contexts, so the attribute mapping is
		/// reused rather than rebuilt for each new context.
		/// </summary>
		private static MappingSource mappingSource = new AttributeMappingSource();

		// Web.config's "EHRForceConnectionString" names the provider that serves the connection.
		public EHRForceDataContext() : base(CreateConnection(), mappingSource) {
		}

		private static DbConnection CreateConnection() {
			var settings = ConfigurationManager.ConnectionStrings["EHRForceConnectionString"];
			var connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection();
			connection.ConnectionString = settings.ConnectionString;
			return connection;
		}

		public Table<Patient> Patients {
			get { return this.GetTable<Patient>(); }
		}

		public Table<PtAccount> PtAccounts {
			get { return this.GetTable<PtAccount>(); }
		}
	}
}
