-- The schema of dbo.Patients and dbo.PtAccounts, as Patient.cs and PtAccount.cs map them (MariaDB).
CREATE DATABASE IF NOT EXISTS dbo;

CREATE TABLE IF NOT EXISTS dbo.Patients (
	PatientUID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	LastName NVARCHAR(20),
	FirstName NVARCHAR(20),
	MiddleName NVARCHAR(20),
	ChartNumber NVARCHAR(20),
	Title NVARCHAR(10),
	Suffix NVARCHAR(10),
	MaritalStatus NVARCHAR(10),
	DateOfBirth DATETIME,
	Gender NVARCHAR(10),
	SSN INT,
	PtRespPartyUID INT,
	InsuranceUID INT,
	PtFinClassUID INT,
	Employer NVARCHAR(50),
	Address1 NVARCHAR(50),
	Address2 NVARCHAR(50),
	Apartment NVARCHAR(20),
	City NVARCHAR(25),
	State NVARCHAR(50),
	Zip NVARCHAR(50),
	CreatedByUser NVARCHAR(25),
	CreatedOn DATETIME,
	EditedByUser NVARCHAR(25),
	EditedOn DATETIME
);

CREATE TABLE IF NOT EXISTS dbo.PtAccounts (
	PtAccountUID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
	PatientUID INT NOT NULL,
	CreatedByUser NVARCHAR(25),
	FOREIGN KEY (PatientUID) REFERENCES dbo.Patients (PatientUID)
);
