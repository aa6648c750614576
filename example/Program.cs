/*
 * Drives the Holter analysis control end to end from the command line. It creates the wrapper and
 * shows that a call fails before a control is attached. It then attaches the control and hooks its
 * four events, and passes in configuration, patient and test data. Next it runs the analysis,
 * reads results back, exports the report, and ends the session. It finishes by printing every call
 * the control recorded.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AxHOLTERANALYSTXLib;
using HOLTERANALYSTXLib;

namespace Example
{
	// Usage: Example <last name> <first name> <ECG recording> <output folder>
	static class Program
	{
		static void Main(string[] args)
		{
			// args must hold all four values; the folder is created first because StartHolter
			// writes the report file into it.
			string folder = args[3];
			string repFile = Path.Combine(folder, "report.rep");
			Directory.CreateDirectory(folder);

			AxHolterAnalystX holter = new AxHolterAnalystX();
			try
			{
				// Nothing is attached yet, so this throws InvalidActiveXStateException instead of
				// returning a version.
				holter.GetVersion();
			}
			catch (AxHost.InvalidActiveXStateException e)
			{
				Console.WriteLine("Before attaching: " + e);
			}

			// Activate attaches a new control to the wrapper; only after this do the wrapper's
			// methods reach it.
			HolterAnalystX control = HolterAnalystX.Activate(holter);
			// Each handler receives the wrapper as sender, so these print AxHolterAnalystX.
			holter.ClickEvent += (sender, e) => Console.WriteLine("ClickEvent from " + sender.GetType().Name);
			holter.HolterReportReady += (sender, e) => Console.WriteLine("HolterReportReady from " + sender.GetType().Name);
			holter.HolterReportChanged += (sender, e) => Console.WriteLine("HolterReportChanged from " + sender.GetType().Name);
			holter.HolterAnalystEnding += (sender, e) => Console.WriteLine("HolterAnalystEnding from " + sender.GetType().Name);

			holter.Text = "Holter " + args[0];
			Console.WriteLine("Text on the control: " + control.Text);
			holter.SetConfig(0, 1, "City Clinic");
			// This overwrites the institution name SetConfig stored, so GetInstitutionName later
			// returns the name given here.
			holter.SetInstitutionInfo("City Clinic", "1 Main Street");
			holter.SetPatientData(args[0], args[1], "", "P-001", "1960-04-12", 1, "Dr. Smith", "Dr. Jones");
			holter.AddMedication(1, "Metoprolol", "50 mg", "twice daily");
			holter.AddMedication(2, "Aspirin", "100 mg", "daily");
			holter.SetTestData("Palpitations", "A. Tech");
			// The control keeps interp and comments, and GetInterpretation and GetComments return
			// them.
			holter.SetPrevReportData("Holter", "2026-01-10", "2026-01-11", "Dr. Smith", "Sinus rhythm", "No pauses");
			holter.SetPacemakerPatient(0);

			// Returns -1 when the ECG file does not exist; otherwise writes the report and raises
			// HolterReportReady.
			Console.WriteLine("StartHolter: " + holter.StartHolter("secret", repFile, args[2], 0, 0, 0));
			Console.WriteLine("GetInterpretation: " + holter.GetInterpretation());
			Console.WriteLine("GetComments: " + holter.GetComments());
			// Reads the last write time of the ECG file that StartHolter accepted, so it depends
			// on that call having returned 0.
			Console.WriteLine("GetRecordingTime: " + holter.GetRecordingTime());
			Console.WriteLine("IsPacemakerReport: " + holter.IsPacemakerReport());
			Console.WriteLine("GetInstitutionName: " + holter.GetInstitutionName());
			Console.WriteLine("GetInstitutionAddress: " + holter.GetInstitutionAddress());
			Console.WriteLine("GetVersion: " + holter.GetVersion());

			Console.WriteLine("SetReportDataDirect: " + holter.SetReportDataDirect(new string[] { "HR min 52", "HR max 131" }));
			// The printer name is used as a file path, and PrintReport copies the report there.
			Console.WriteLine("SetPrinter: " + holter.SetPrinter(Path.Combine(folder, "printer.txt")));
			Console.WriteLine("PrintReport: " + holter.PrintReport("secret", repFile, args[2]));
			// Each export copies the report file to its target and returns -1 if the report does
			// not exist.
			Console.WriteLine("GetReportToPdfFile: " + holter.GetReportToPdfFile(Path.Combine(folder, "report.pdf"), repFile, args[2]));
			Console.WriteLine("GetReportToJpegFile: " + holter.GetReportToJpegFile(Path.Combine(folder, "report.jpg"), 150, 80, repFile, args[2]));
			// A click on the control's window.
			control.Click();
			holter.ShowAboutBox();
			// Raises HolterAnalystEnding.
			holter.EndHolter();

			Console.WriteLine("Calls that reached the control:");
			foreach (string call in control.Calls)
				Console.WriteLine("  " + call);
		}
	}
}
