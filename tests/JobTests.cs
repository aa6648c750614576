/*
 * Runs the wrapper against an attached control and checks what each call delivers. xUnit builds a
 * new instance for each test. The constructor attaches a fresh control and creates a temporary
 * folder holding an ECG file, and Dispose deletes the folder. Tests call the wrapper, then compare
 * either the control's recorded Calls or the values and events that come back.
 */
using System;
using System.IO;
using AxHOLTERANALYSTXLib;
using HOLTERANALYSTXLib;
using Xunit;

namespace Tests
{
	public class JobTests : IDisposable
	{
		private readonly AxHolterAnalystX ax = new AxHolterAnalystX();
		private readonly HolterAnalystX control;
		/// <summary>
		/// A random folder under the temp path keeps each test's files apart.
		/// </summary>
		private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly string repFile;
		private readonly string ecgFile;

		public JobTests()
		{
			// The control starts with an empty Calls list, so each expected list begins with that
			// test's own first call.
			control = HolterAnalystX.Activate(ax);
			Directory.CreateDirectory(folder);
			repFile = Path.Combine(folder, "report.rep");
			ecgFile = Path.Combine(folder, "recording.ecg");
			// StartHolter only checks that this file exists, and GetRecordingTime reads its write
			// time; the content is never read.
			File.WriteAllText(ecgFile, "ecg");
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		[Fact]
		public void PatientAndTestDataReachTheControlUnchanged()
		{
			ax.SetPatientData("Doe", "John", "Q", "P-1", "1960-04-12", 1, "Dr. Smith", "Dr. Jones");
			ax.AddMedication(1, "Metoprolol", "50 mg", "twice daily");
			ax.AddMedication(2, "Aspirin", "100 mg", "daily");
			ax.SetTestData("Palpitations", "A. Tech");
			ax.SetPrevReportData("Holter", "2026-01-10", "2026-01-11", "Dr. Smith", "Sinus rhythm", "No pauses");
			ax.SetPacemakerPatient(1);
			// Each entry is the method name with its arguments joined by ", ", in call order;
			// integers appear as digits.
			Assert.Equal(new[] { "SetPatientData(Doe, John, Q, P-1, 1960-04-12, 1, Dr. Smith, Dr. Jones)", "AddMedication(1, Metoprolol, 50 mg, twice daily)", "AddMedication(2, Aspirin, 100 mg, daily)", "SetTestData(Palpitations, A. Tech)", "SetPrevReportData(Holter, 2026-01-10, 2026-01-11, Dr. Smith, Sinus rhythm, No pauses)", "SetPacemakerPatient(1)" }, control.Calls);
		}

		[Fact]
		public void ConfigurationReachesTheControlAndTheInstitutionReadsBack()
		{
			ax.SetConfig(1, 2, "Clinic");
			ax.SetInstitutionInfo("City Clinic", "1 Main Street");
			ax.SetConfigFromFile("common.cfg", "holter.cfg");
			ax.UseLanbezoStorageFormat();
			ax.DoConfiguration();
			// SetConfig's "Clinic" is replaced by SetInstitutionInfo, so the name reads back as
			// "City Clinic".
			Assert.Equal(new[] { "SetConfig(1, 2, Clinic)", "SetInstitutionInfo(City Clinic, 1 Main Street)", "SetConfigFromFile(common.cfg, holter.cfg)", "UseLanbezoStorageFormat()", "DoConfiguration()" }, control.Calls);
			Assert.Equal("City Clinic", ax.GetInstitutionName());
			Assert.Equal("1 Main Street", ax.GetInstitutionAddress());
		}

		[Fact]
		public void AnalysisReturnsTheControlsResultAndRaisesReadyAndEnding()
		{
			object readySender = null, endingSender = null;
			ax.HolterReportReady += (sender, e) => readySender = sender;
			ax.HolterAnalystEnding += (sender, e) => endingSender = sender;
			// A missing ECG file gives -1 and raises no HolterReportReady.
			Assert.Equal(-1, ax.StartHolter("pw", repFile, Path.Combine(folder, "missing.ecg"), 0, 0, 0));
			Assert.Equal(0, ax.StartHolter("pw", repFile, ecgFile, 0, 1, 0));
			// The event arrives with the wrapper, not the control, as sender.
			Assert.Same(ax, readySender);
			ax.EndHolter();
			Assert.Same(ax, endingSender);
		}

		[Fact]
		public void ResultsComeBackFromTheControl()
		{
			DateTime recorded = new DateTime(2026, 3, 4, 5, 6, 7);
			// The file's write time is what GetRecordingTime returns.
			File.SetLastWriteTime(ecgFile, recorded);
			ax.SetPrevReportData("Holter", "2026-01-10", "2026-01-11", "Dr. Smith", "Sinus rhythm", "No pauses");
			ax.SetPacemakerPatient(1);
			ax.StartHolter("pw", repFile, ecgFile, 0, 0, 0);
			Assert.Equal("Sinus rhythm", ax.GetInterpretation());
			Assert.Equal("No pauses", ax.GetComments());
			Assert.Equal(1, ax.IsPacemakerReport());
			// Compared with the control's own answer, so the test does not fix the number.
			Assert.Equal(control.GetVersion(), ax.GetVersion());
			Assert.Equal(recorded, ax.GetRecordingTime());
		}

		[Fact]
		public void ReportOutputReturnsTheControlsResultsAndLeavesItsFiles()
		{
			string printer = Path.Combine(folder, "printer.txt"), pdf = Path.Combine(folder, "report.pdf"), jpeg = Path.Combine(folder, "report.jpg");
			// No report file exists before StartHolter, so the export returns -1.
			Assert.Equal(-1, ax.GetReportToPdfFile(pdf, repFile, ecgFile));
			ax.StartHolter("pw", repFile, ecgFile, 0, 0, 0);
			Assert.Equal(0, ax.SetPrinter(printer));
			Assert.Equal(0, ax.PrintReport("pw", repFile, ecgFile));
			Assert.Equal(0, ax.GetReportToPdfFile(pdf, repFile, ecgFile));
			Assert.Equal(0, ax.GetReportToJpegFile(jpeg, 150, 80, repFile, ecgFile));
			// Each output file is a copy of the report.
			Assert.True(File.Exists(printer) && File.Exists(pdf) && File.Exists(jpeg));
		}

		[Fact]
		public void ClickAndReportChangedReachTheWrapperWithItAsSender()
		{
			object clickSender = null, changedSender = null;
			ax.ClickEvent += (sender, e) => clickSender = sender;
			ax.HolterReportChanged += (sender, e) => changedSender = sender;
			control.Click();
			// Also raises HolterReportChanged; the array is recorded element by element.
			Assert.Equal(0, ax.SetReportDataDirect(new[] { "HR min 52", "HR max 131" }));
			Assert.Same(ax, clickSender);
			Assert.Same(ax, changedSender);
			// The control does not record Click, so this is the first entry.
			Assert.Equal("SetReportDataDirect(HR min 52, HR max 131)", control.Calls[0]);
		}

		[Fact]
		public void AboutBoxAndTextReachTheControl()
		{
			ax.ShowAboutBox();
			ax.Text = "Holter Doe";
			// ShowAboutBox reaches the control as AboutBox; setting Text is not recorded and is
			// checked on the control directly.
			Assert.Equal(new[] { "AboutBox()" }, control.Calls);
			Assert.Equal("Holter Doe", control.Text);
		}
	}
}
