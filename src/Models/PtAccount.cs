/*
 * Maps rows of dbo.PtAccounts for LINQ to SQL. An account holds a database-generated key, the key
 * of the patient it belongs to and the name of the user who created it. Each setter raises
 * changing and changed events only when the value differs, which is how the data context notices
 * edits. The Patient property keeps both ends of the patient-account link matching.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace EHRForce.Models {
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PtAccounts")]
	public class PtAccount : INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared args object serves every changing notification, so none is allocated per
		/// change and no property name is passed on.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _PtAccountUID;

		private int _PatientUID;

		private string _CreatedByUser;

		private EntityRef<Patient> _Patient;

        /// <summary>
        /// The database generates this key, and AutoSync.OnInsert has LINQ to SQL read it back into
        /// this object after an insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PtAccountUID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int PtAccountUID
        {
            get
            {
                return this._PtAccountUID;
            }
            set
            {
                if ((this._PtAccountUID != value))
                {
                    this.SendPropertyChanging();
                    this._PtAccountUID = value;
                    this.SendPropertyChanged("PtAccountUID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PatientUID", DbType="Int NOT NULL")]
        public int PatientUID
        {
            get
            {
                return this._PatientUID;
            }
            set
            {
                if ((this._PatientUID != value))
                {
                    this.SendPropertyChanging();
                    this._PatientUID = value;
                    this.SendPropertyChanged("PatientUID");
                }
            }
        }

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

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Patient_PtAccount", Storage="_Patient", ThisKey="PatientUID", OtherKey="PatientUID", IsForeignKey=true)]
        public Patient Patient
        {
            get
            {
                return this._Patient.Entity;
            }
            set
            {
                Patient previousValue = this._Patient.Entity;
                // On a new account whose reference was never loaded or assigned, even assigning
                // null goes through; that marks the reference as assigned and sets PatientUID to
                // 0.
                if (((previousValue != value) || (this._Patient.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // Moving an account first removes it from the old patient's PtAccounts and
                    // then adds it to the new patient's, so both sides of the link agree.
                    if ((previousValue != null))
                    {
                        this._Patient.Entity = null;
                        previousValue.PtAccounts.Remove(this);
                    }
                    this._Patient.Entity = value;
                    if ((value != null))
                    {
                        value.PtAccounts.Add(this);
                        // The key is written to the field directly, so no PatientUID events fire.
                        // Assigning a patient whose PatientUID is 7 makes this account's
                        // PatientUID 7, and assigning null resets it to 0.
                        this._PatientUID = value.PatientUID;
                    }
                    else
                    {
                        this._PatientUID = default(int);
                    }
                    this.SendPropertyChanged("Patient");
                }
            }
        }

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Fired before a value is overwritten, which lets LINQ to SQL's change tracker keep a copy
		/// of the original.
		/// </summary>
		protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
	}
}
