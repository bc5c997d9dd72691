/*
 * Maps a row of dbo.Patients to an object that LINQ to SQL can load, track and save, along with
 * the rules a patient must meet before it is stored. Every column setter raises a changing
 * notification before it writes and a changed notification after, so the data context can keep
 * original values and spot edits. The PtAccounts set is wired to callbacks that keep each
 * account's reference to its patient in step. GetRuleViolations lists missing required fields; the
 * controller shows them through ModelState, and OnValidate refuses to save while any exist.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace EHRForce.Models {
	/// <summary>
	/// MVC binding takes only the listed properties from posted form data, so columns such as
	/// CreatedByUser or the address fields are set in code or left as stored when a form is posted.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Patients")]
	[System.Web.Mvc.BindAttribute(Include="PatientUID,LastName,FirstName,ChartNumber,MaritalStatus,DateOfBirth,Gender,SSN")]
	public class Patient : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// SendPropertyChanging always passes this one shared instance, and its empty name does not
		/// say which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// These are the backing fields named by each column's Storage setting, which lets LINQ to
		/// SQL fill them directly when it reads rows, without going through the setters.
		/// </summary>
		private int _PatientUID;
		
		private string _LastName;
		
		private string _FirstName;
		
		private string _MiddleName;
		
		private string _ChartNumber;
		
		private string _Title;
		
		private string _Suffix;
		
		private string _MaritalStatus;
		
		private System.Nullable<System.DateTime> _DateOfBirth;
		
		private string _Gender;
		
		private System.Nullable<int> _SSN;
		
		/// <summary>
		/// These are plain nullable ids with no association mapped in this class, so setting one
		/// brings in no related object.
		/// </summary>
		private System.Nullable<int> _PtRespPartyUID;
		
		private System.Nullable<int> _InsuranceUID;
		
		private System.Nullable<int> _PtFinClassUID;
		
		private string _Employer;
		
		private string _Address1;
		
		private string _Address2;
		
		private string _Apartment;
		
		private string _City;
		
		private string _State;
		
		private string _Zip;
		
		private string _CreatedByUser;
		
		private System.Nullable<System.DateTime> _CreatedOn;
		
		private string _EditedByUser;
		
		private System.Nullable<System.DateTime> _EditedOn;
		
		/// <summary>
		/// Holds the child accounts that LINQ to SQL loads and tracks through the Patient_PtAccount
		/// association.
		/// </summary>
		private EntitySet<PtAccount> _PtAccounts;

        public Patient()
        {
            // The attach and detach callbacks run whenever an account is added to or removed from
            // the set, including through Assign.
            this._PtAccounts = new EntitySet<PtAccount>(new Action<PtAccount>(this.attach_PtAccounts), new Action<PtAccount>(this.detach_PtAccounts));
        }

        /// <summary>
        /// The database assigns this identity key, and AutoSync on insert copies it back after
        /// SubmitChanges, so a new patient has 0 here until it is saved.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientUID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int PatientUID
        {
            get
            {
                return this._PatientUID;
            }
            set
            {
                // Assigning the value already held raises no notifications, so it does not look
                // like an edit.
                if ((this._PatientUID != value))
                {
                    // The changing notification has to come before the write so a listener can
                    // still read the old value.
                    this.SendPropertyChanging();
                    this._PatientUID = value;
                    this.SendPropertyChanged("PatientUID");
                }
            }
        }

				/// <summary>
				/// NVarChar(20) is the column size in the database; this class does not check
				/// length.
				/// </summary>
				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastName", DbType="NVarChar(20)")]
        public string LastName
        {
            get
            {
                return this._LastName;
            }
            set
            {
                // Since string != compares contents, assigning an equal string, or null over null,
                // skips both notifications.
                if ((this._LastName != value))
                {
                    this.SendPropertyChanging();
                    this._LastName = value;
                    this.SendPropertyChanged("LastName");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FirstName", DbType="NVarChar(20)")]
        public string FirstName
        {
            get
            {
                return this._FirstName;
            }
            set
            {
                if ((this._FirstName != value))
                {
                    this.SendPropertyChanging();
                    this._FirstName = value;
                    this.SendPropertyChanged("FirstName");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MiddleName", DbType="NVarChar(20)")]
        public string MiddleName
        {
            get
            {
                return this._MiddleName;
            }
            set
            {
                if ((this._MiddleName != value))
                {
                    this.SendPropertyChanging();
                    this._MiddleName = value;
                    this.SendPropertyChanged("MiddleName");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ChartNumber", DbType="NVarChar(20)")]
        public string ChartNumber
        {
            get
            {
                return this._ChartNumber;
            }
            set
            {
                if ((this._ChartNumber != value))
                {
                    this.SendPropertyChanging();
                    this._ChartNumber = value;
                    this.SendPropertyChanged("ChartNumber");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(10)")]
        public string Title
        {
            get
            {
                return this._Title;
            }
            set
            {
                if ((this._Title != value))
                {
                    this.SendPropertyChanging();
                    this._Title = value;
                    this.SendPropertyChanged("Title");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Suffix", DbType="NVarChar(10)")]
        public string Suffix
        {
            get
            {
                return this._Suffix;
            }
            set
            {
                if ((this._Suffix != value))
                {
                    this.SendPropertyChanging();
                    this._Suffix = value;
                    this.SendPropertyChanged("Suffix");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MaritalStatus", DbType="NVarChar(10)")]
        public string MaritalStatus
        {
            get
            {
                return this._MaritalStatus;
            }
            set
            {
                if ((this._MaritalStatus != value))
                {
                    this.SendPropertyChanging();
                    this._MaritalStatus = value;
                    this.SendPropertyChanged("MaritalStatus");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateOfBirth", DbType="DateTime")]
        public System.Nullable<System.DateTime> DateOfBirth
        {
            get
            {
                return this._DateOfBirth;
            }
            set
            {
                // The lifted != treats null and a date as different and two nulls as equal, so
                // clearing a date that is already empty raises nothing.
                if ((this._DateOfBirth != value))
                {
                    this.SendPropertyChanging();
                    this._DateOfBirth = value;
                    this.SendPropertyChanged("DateOfBirth");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Gender", DbType="NVarChar(10)")]
        public string Gender
        {
            get
            {
                return this._Gender;
            }
            set
            {
                if ((this._Gender != value))
                {
                    this.SendPropertyChanging();
                    this._Gender = value;
                    this.SendPropertyChanged("Gender");
                }
            }
        }

        /// <summary>
        /// Because this is held as a nullable int, values bind as numbers and leading zeros are not
        /// kept.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SSN", DbType="Int")]
        public System.Nullable<int> SSN
        {
            get
            {
                return this._SSN;
            }
            set
            {
                if ((this._SSN != value))
                {
                    this.SendPropertyChanging();
                    this._SSN = value;
                    this.SendPropertyChanged("SSN");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PtRespPartyUID", DbType="Int")]
        public System.Nullable<int> PtRespPartyUID
        {
            get
            {
                return this._PtRespPartyUID;
            }
            set
            {
                if ((this._PtRespPartyUID != value))
                {
                    this.SendPropertyChanging();
                    this._PtRespPartyUID = value;
                    this.SendPropertyChanged("PtRespPartyUID");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_InsuranceUID", DbType="Int")]
        public System.Nullable<int> InsuranceUID
        {
            get
            {
                return this._InsuranceUID;
            }
            set
            {
                if ((this._InsuranceUID != value))
                {
                    this.SendPropertyChanging();
                    this._InsuranceUID = value;
                    this.SendPropertyChanged("InsuranceUID");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PtFinClassUID", DbType="Int")]
        public System.Nullable<int> PtFinClassUID
        {
            get
            {
                return this._PtFinClassUID;
            }
            set
            {
                if ((this._PtFinClassUID != value))
                {
                    this.SendPropertyChanging();
                    this._PtFinClassUID = value;
                    this.SendPropertyChanged("PtFinClassUID");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Employer", DbType="NVarChar(50)")]
        public string Employer
        {
            get
            {
                return this._Employer;
            }
            set
            {
                if ((this._Employer != value))
                {
                    this.SendPropertyChanging();
                    this._Employer = value;
                    this.SendPropertyChanged("Employer");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address1", DbType="NVarChar(50)")]
        public string Address1
        {
            get
            {
                return this._Address1;
            }
            set
            {
                if ((this._Address1 != value))
                {
                    this.SendPropertyChanging();
                    this._Address1 = value;
                    this.SendPropertyChanged("Address1");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Address2", DbType="NVarChar(50)")]
        public string Address2
        {
            get
            {
                return this._Address2;
            }
            set
            {
                if ((this._Address2 != value))
                {
                    this.SendPropertyChanging();
                    this._Address2 = value;
                    this.SendPropertyChanged("Address2");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Apartment", DbType="NVarChar(20)")]
        public string Apartment
        {
            get
            {
                return this._Apartment;
            }
            set
            {
                if ((this._Apartment != value))
                {
                    this.SendPropertyChanging();
                    this._Apartment = value;
                    this.SendPropertyChanged("Apartment");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_City", DbType="NVarChar(25)")]
        public string City
        {
            get
            {
                return this._City;
            }
            set
            {
                if ((this._City != value))
                {
                    this.SendPropertyChanging();
                    this._City = value;
                    this.SendPropertyChanged("City");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_State", DbType="NVarChar(50)")]
        public string State
        {
            get
            {
                return this._State;
            }
            set
            {
                if ((this._State != value))
                {
                    this.SendPropertyChanging();
                    this._State = value;
                    this.SendPropertyChanged("State");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zip", DbType="NVarChar(50)")]
        public string Zip
        {
            get
            {
                return this._Zip;
            }
            set
            {
                if ((this._Zip != value))
                {
                    this.SendPropertyChanging();
                    this._Zip = value;
                    this.SendPropertyChanged("Zip");
                }
            }
        }

				/// <summary>
				/// PatientsController.Create fills this from the signed-in user's name; it is not
				/// in the Bind list.
				/// </summary>
				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByUser", DbType="NVarChar(25)")]
        public string CreatedByUser
        {
            get
            {
                return this._CreatedByUser;
            }
            set
            {
                if ((this._CreatedByUser != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedByUser = value;
                    this.SendPropertyChanged("CreatedByUser");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime")]
        public System.Nullable<System.DateTime> CreatedOn
        {
            get
            {
                return this._CreatedOn;
            }
            set
            {
                if ((this._CreatedOn != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedOn = value;
                    this.SendPropertyChanged("CreatedOn");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditedByUser", DbType="NVarChar(25)")]
        public string EditedByUser
        {
            get
            {
                return this._EditedByUser;
            }
            set
            {
                if ((this._EditedByUser != value))
                {
                    this.SendPropertyChanging();
                    this._EditedByUser = value;
                    this.SendPropertyChanged("EditedByUser");
                }
            }
        }

				[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EditedOn", DbType="DateTime")]
        public System.Nullable<System.DateTime> EditedOn
        {
            get
            {
                return this._EditedOn;
            }
            set
            {
                if ((this._EditedOn != value))
                {
                    this.SendPropertyChanging();
                    this._EditedOn = value;
                    this.SendPropertyChanged("EditedOn");
                }
            }
        }

				/// <summary>
				/// ThisKey and OtherKey join Patient.PatientUID to PtAccount.PatientUID, and the
				/// association uses this to load and link accounts.
				/// </summary>
				[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Patient_PtAccount", Storage="_PtAccounts", ThisKey="PatientUID", OtherKey="PatientUID")]
        public EntitySet<PtAccount> PtAccounts
        {
            get
            {
                return this._PtAccounts;
            }
            set
            {
                // Assign replaces the set's contents instead of the reference, so the attach and
                // detach callbacks run for the accounts that change, and the field keeps the same
                // instance.
                this._PtAccounts.Assign(value);
            }
        }

				/// <summary>
				/// A LINQ to SQL data context listens to these two events to track changes on
				/// entities that implement the notification interfaces.
				/// </summary>
				public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Passes the shared empty-name args, and does nothing when no handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Unlike the changing event, a new args object is created here so that it carries the name
        /// of the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when an account joins PtAccounts: it raises this patient's changing notification
        /// and then points the account's Patient at this object.
        /// </summary>
        private void attach_PtAccounts(PtAccount entity)
        {
            this.SendPropertyChanging();
            entity.Patient = this;
        }
        
        /// <summary>
        /// The reverse of attach: it raises changing and clears the account's reference when the
        /// account leaves the set.
        /// </summary>
        private void detach_PtAccounts(PtAccount entity)
        {
            this.SendPropertyChanging();
            entity.Patient = null;
        }

        public bool IsValid
        {
            // Count runs the whole iterator on every read. For example, a patient with only
            // LastName "Unknown" yields FirstName and ChartNumber violations, so Count is 2 and
            // IsValid is false.
            get { return (GetRuleViolations().Count() == 0); }
        }

        /// <summary>
        /// Lazily yields one violation per missing required field, in the order LastName,
        /// FirstName, ChartNumber. Null and empty strings both count as missing; a string of spaces
        /// does not.
        /// </summary>
        public IEnumerable<RuleViolation> GetRuleViolations()
        {
            if (String.IsNullOrEmpty(LastName))
                yield return new RuleViolation("Last Name is Required", "LastName");
            if (String.IsNullOrEmpty(FirstName))
                yield return new RuleViolation("First Name is Required", "FirstName");
            if (String.IsNullOrEmpty(ChartNumber))
                yield return new RuleViolation("Chart Number is Required", "ChartNumber");
        }

        /// <summary>
        /// LINQ to SQL finds this private method by its name and ChangeAction parameter and calls
        /// it during SubmitChanges for each entity with a pending change. The exception stops the
        /// submit and reaches the controller's catch block.
        /// </summary>
        private void OnValidate(ChangeAction action)
        {
            if (!IsValid)
                throw new ApplicationException("Rule violations prevent saving");
        }
	}
}
