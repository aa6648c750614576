// Stand-in for the HolterAnalystX control, the Holter analysis program behind CLSID
// 2ec91965-62dd-11d3-94b4-00105a090e08, which needs COM and Windows and is not rebuilt here. It
// records the calls that reach it, gives back what it was handed, writes its report as plain text
// (no PDF or JPEG renderer, no printer) and raises the control's events. It reads no ECG.
// Compiled into the tests and the example only, not into the library.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxHOLTERANALYSTXLib;

namespace HOLTERANALYSTXLib
{
	public class HolterAnalystX : _DHolterAnalystX
	{
		/// <summary>
		/// Each call that reached the control, as Name(arg, arg, …); passwords are left out.
		/// </summary>
		public List<string> Calls = new List<string>();
		private _DHolterAnalystXEvents sink;
		private string institutionName, institutionAddress, interpretation, comments, ecgFile, printerName;
		private int pacemakerPatient;

		/// <summary>
		/// Does COM's part: puts a new stand-in into the host as its control, lets the wrapper
		/// attach it, and takes the wrapper's multicaster as the event sink in place of the
		/// connection point.
		/// </summary>
		public static HolterAnalystX Activate(AxHolterAnalystX host)
		{
			HolterAnalystX control = new HolterAnalystX();
			typeof(AxHost).GetField("instance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(host, control);
			typeof(AxHolterAnalystX).GetMethod("AttachInterfaces", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(host, null);
			control.sink = new AxHolterAnalystXEventMulticaster(host);
			return control;
		}

		public string Text { get; set; }
		public stdole.StdFont Font { get; set; }

		/// <summary>
		/// Stands in for a click on the control's window.
		/// </summary>
		public void Click()
		{
			sink.Click();
		}

		private void Record(string name, params object[] args)
		{
			Calls.Add(name + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>
		/// Writes the report's text to target; -1 when there is no report.
		/// </summary>
		private int WriteReport(string target, string repFile)
		{
			if (!File.Exists(repFile))
				return -1;
			File.Copy(repFile, target, true);
			return 0;
		}

		public void SetPatientData(string lastName, string firstName, string middleName, string patientID, string patientDOB, int patientSex, string physician, string referredBy)
		{
			Record("SetPatientData", lastName, firstName, middleName, patientID, patientDOB, patientSex, physician, referredBy);
		}

		public void AddMedication(int medCode, string medicationName, string dosage, string schedule)
		{
			Record("AddMedication", medCode, medicationName, dosage, schedule);
		}

		public void SetTestData(string indication, string technician)
		{
			Record("SetTestData", indication, technician);
		}

		public void SetPrevReportData(string repType, string repDate, string reviewDate, string reviewedBy, string interp, string comments)
		{
			Record("SetPrevReportData", repType, repDate, reviewDate, reviewedBy, interp, comments);
			interpretation = interp;
			this.comments = comments;
		}

		public void SetConfig(int dateFormat, int timeFormat, string institutionName)
		{
			Record("SetConfig", dateFormat, timeFormat, institutionName);
			this.institutionName = institutionName;
		}

		public int PrintReport(string passWord, string repFile, string ecgFile)
		{
			Record("PrintReport", repFile, ecgFile);
			return WriteReport(printerName, repFile);
		}

		public int SetPrinter(string printerName)
		{
			Record("SetPrinter", printerName);
			this.printerName = printerName;
			return 0;
		}

		public void UseLanbezoStorageFormat()
		{
			Record("UseLanbezoStorageFormat");
		}

		public int GetVersion()
		{
			Record("GetVersion");
			return 100;
		}

		public int SetReportDataDirect(object reportDataArray)
		{
			Record("SetReportDataDirect", ((IEnumerable) reportDataArray).Cast<object>().ToArray());
			sink.HolterReportChanged();
			return 0;
		}

		public int StartHolter(string passWord, string repFile, string ecgFile, int parentHandle, int bToReanalyze, int bToEdit)
		{
			Record("StartHolter", repFile, ecgFile, parentHandle, bToReanalyze, bToEdit);
			if (!File.Exists(ecgFile))
				return -1;
			this.ecgFile = ecgFile;
			File.WriteAllLines(repFile, Calls);
			sink.HolterReportReady();
			return 0;
		}

		public string GetInterpretation()
		{
			Record("GetInterpretation");
			return interpretation;
		}

		public string GetComments()
		{
			Record("GetComments");
			return comments;
		}

		public void SetInstitutionInfo(string strInstitutionName, string strInstitutionAddress)
		{
			Record("SetInstitutionInfo", strInstitutionName, strInstitutionAddress);
			institutionName = strInstitutionName;
			institutionAddress = strInstitutionAddress;
		}

		public string GetInstitutionName()
		{
			Record("GetInstitutionName");
			return institutionName;
		}

		public string GetInstitutionAddress()
		{
			Record("GetInstitutionAddress");
			return institutionAddress;
		}

		public object GetRecordingTime()
		{
			Record("GetRecordingTime");
			return File.GetLastWriteTime(ecgFile);
		}

		public int IsPacemakerReport()
		{
			Record("IsPacemakerReport");
			return pacemakerPatient;
		}

		public void SetConfigFromFile(string pstrCommonConfig, string pstrHolterConfig)
		{
			Record("SetConfigFromFile", pstrCommonConfig, pstrHolterConfig);
		}

		public void EndHolter()
		{
			Record("EndHolter");
			sink.HolterAnalystEnding();
		}

		public void SetPacemakerPatient(int bPacemakerPatient)
		{
			Record("SetPacemakerPatient", bPacemakerPatient);
			pacemakerPatient = bPacemakerPatient;
		}

		public void DoConfiguration()
		{
			Record("DoConfiguration");
		}

		public void AboutBox()
		{
			Record("AboutBox");
		}

		public int GetReportToPdfFile(string fileName, string repFile, string ecgFile)
		{
			Record("GetReportToPdfFile", fileName, repFile, ecgFile);
			return WriteReport(fileName, repFile);
		}

		public int GetReportToJpegFile(string jpegFileName, int resolution, int compression, string repFile, string ecgFile)
		{
			Record("GetReportToJpegFile", jpegFileName, resolution, compression, repFile, ecgFile);
			return WriteReport(jpegFileName, repFile);
		}
	}
}
