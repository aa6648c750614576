// Stand-in for the interop library made from the HolterAnalystX control's type library, which
// needs COM and is not on these machines: only the members that AxHolterAnalystX calls.
namespace HOLTERANALYSTXLib
{
	/// <summary>
	/// Unlike the interface tlbimp generates, which carries Guid and dispatch-interface attributes,
	/// this is a plain .NET interface that any class can implement.
	/// </summary>
	public interface _DHolterAnalystX
	{
		string Text { get; set; }
		stdole.StdFont Font { get; set; }
		void SetPatientData(string lastName, string firstName, string middleName, string patientID, string patientDOB, int patientSex, string physician, string referredBy);
		void AddMedication(int medCode, string medicationName, string dosage, string schedule);
		void SetTestData(string indication, string technician);
		void SetPrevReportData(string repType, string repDate, string reviewDate, string reviewedBy, string interp, string comments);
		void SetConfig(int dateFormat, int timeFormat, string institutionName);
		int PrintReport(string passWord, string repFile, string ecgFile);
		int SetPrinter(string printerName);
		void UseLanbezoStorageFormat();
		int GetVersion();
		int SetReportDataDirect(object reportDataArray);
		int StartHolter(string passWord, string repFile, string ecgFile, int parentHandle, int bToReanalyze, int bToEdit);
		string GetInterpretation();
		string GetComments();
		void SetInstitutionInfo(string strInstitutionName, string strInstitutionAddress);
		string GetInstitutionName();
		string GetInstitutionAddress();
		object GetRecordingTime();
		int IsPacemakerReport();
		void SetConfigFromFile(string pstrCommonConfig, string pstrHolterConfig);
		void EndHolter();
		void SetPacemakerPatient(int bPacemakerPatient);
		void DoConfiguration();
		void AboutBox();
		int GetReportToPdfFile(string fileName, string repFile, string ecgFile);
		int GetReportToJpegFile(string jpegFileName, int resolution, int compression, string repFile, string ecgFile);
	}

	public interface _DHolterAnalystXEvents
	{
		void Click();
		void HolterReportReady();
		void HolterReportChanged();
		void HolterAnalystEnding();
	}
}
