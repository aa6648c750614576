/*
 * Hosts a COM ActiveX control on Windows Forms through AxHost and turns its calls and events into
 * .NET members. AxHost calls AttachInterfaces to cast the created COM object into ocx, then
 * CreateSink to connect a sink object to the control's event interface, and later DetachSink to
 * cut that link. Every public method first checks that ocx is set, then forwards its arguments
 * unchanged and returns whatever the control returns. The sink class receives the control's four
 * COM events and calls the wrapper's internal Raise methods, which fire the matching .NET events
 * with the wrapper as sender.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
namespace AxHOLTERANALYSTXLib
{
	/// <summary>
	/// DefaultEvent picks the event a designer wires on double-click, and ClsidAttribute carries
	/// the same class id that the constructor passes to AxHost.
	/// </summary>
	[DefaultEvent("HolterReportReady")]
	[DesignTimeVisible(true)]
	[ClsidAttribute("{2ec91965-62dd-11d3-94b4-00105a090e08}")]
	public class AxHolterAnalystX : AxHost
	{
		/// <summary>
		/// Stays null until AttachInterfaces succeeds, so every forwarding method tests it before
		/// use.
		/// </summary>
		private HOLTERANALYSTXLib._DHolterAnalystX ocx = null;
		/// <summary>
		/// Held in a field so the sink object stays reachable for as long as the connection made in
		/// CreateSink exists.
		/// </summary>
		private AxHolterAnalystXEventMulticaster eventMulticaster;
		/// <summary>
		/// Handle for the event connection; DetachSink calls Disconnect on it to stop event
		/// delivery.
		/// </summary>
		private AxHost.ConnectionPointCookie cookie;

		/// <summary>
		/// AxHost uses this class id string to create the COM object that GetOcx later returns.
		/// </summary>
		public AxHolterAnalystX() : base("2ec91965-62dd-11d3-94b4-00105a090e08")
		{
			// Registers AboutBox with AxHost's about-box support, so a request for the about box
			// reaches the control through the wrapper's forwarding method.
			SetAboutBoxDelegate(new AboutBoxDelegate(AboutBox));
		}		


		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-517)]
		public override string Text
		{
			get
			{
				// Reads from the control only when it exists and its properties are valid; before
				// that, the value kept in base.Text is returned.
				return (ocx != null && PropsValid()) ? ocx.Text : base.Text;
			}

			set
			{
				// Storing in base first keeps the value when ocx is still null, so later reads can
				// fall back to it.
				base.Text = value;
				if (ocx != null)
					ocx.Text = value;
			}
		}

		[Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DispId(-512), ComAliasName("stdole.StdFont")]
		public override Font Font
		{
			get
			{
				// The control's COM font is converted to a System.Drawing.Font by the AxHost
				// helper; without a valid control the base font is used.
				return (ocx != null && PropsValid()) ? AxHost.GetFontFromIFont(ocx.Font) : base.Font;
			}

			set
			{
				// The Font is kept in base, then converted to an IFont and cast to the StdFont
				// type the control's property takes.
				base.Font = value;
				if (ocx != null)
					ocx.Font = (stdole.StdFont) AxHost.GetIFontFromFont(value);
			}
		}

		/// <summary>
		/// Raised when the control reports Click; it is a separate event from the Click event
		/// inherited from Control.
		/// </summary>
		public event EventHandler ClickEvent;
		public event EventHandler HolterReportReady;
		public event EventHandler HolterReportChanged;
		public event EventHandler HolterAnalystEnding;

		/// <summary>
		/// Like the other methods here, throws InvalidActiveXStateException naming itself when ocx
		/// is null, for example before the control is created or when the interface cast failed;
		/// otherwise passes every argument to the control as given.
		/// </summary>
		public virtual void SetPatientData(string lastName, string firstName, string middleName, string patientID, string patientDOB, int patientSex, string physician, string referredBy)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetPatientData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.SetPatientData( lastName, firstName, middleName, patientID, patientDOB, patientSex, physician, referredBy);
		}

		public virtual void AddMedication(int medCode, string medicationName, string dosage, string schedule)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AddMedication", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.AddMedication( medCode, medicationName, dosage, schedule);
		}

		public virtual void SetTestData(string indication, string technician)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetTestData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.SetTestData( indication, technician);
		}

		public virtual void SetPrevReportData(string repType, string repDate, string reviewDate, string reviewedBy, string interp, string comments)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetPrevReportData", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.SetPrevReportData( repType, repDate, reviewDate, reviewedBy, interp, comments);
		}

		public virtual void SetConfig(int dateFormat, int timeFormat, string institutionName)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetConfig", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.SetConfig( dateFormat, timeFormat, institutionName);
		}

		public virtual int PrintReport(string passWord, string repFile, string ecgFile)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("PrintReport", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.PrintReport( passWord, repFile, ecgFile);
		}

		public virtual int SetPrinter(string printerName)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetPrinter", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.SetPrinter( printerName);
		}

		public virtual void UseLanbezoStorageFormat()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("UseLanbezoStorageFormat", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.UseLanbezoStorageFormat();
		}

		public virtual int GetVersion()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetVersion", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.GetVersion();
		}

		/// <summary>
		/// The object argument goes to the control without any conversion or checking in this
		/// wrapper, and the control's int result is returned.
		/// </summary>
		public virtual int SetReportDataDirect(object reportDataArray)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetReportDataDirect", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.SetReportDataDirect( reportDataArray);
		}

		/// <summary>
		/// The parent handle and both trailing values are plain ints handed straight to the
		/// control; no conversion is done here.
		/// </summary>
		public virtual int StartHolter(string passWord, string repFile, string ecgFile, int parentHandle, int bToReanalyze, int bToEdit)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("StartHolter", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.StartHolter( passWord, repFile, ecgFile, parentHandle, bToReanalyze, bToEdit);
		}

		public virtual string GetInterpretation()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetInterpretation", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.GetInterpretation();
		}

		public virtual string GetComments()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetComments", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.GetComments();
		}

		public virtual void SetInstitutionInfo(string strInstitutionName, string strInstitutionAddress)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetInstitutionInfo", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.SetInstitutionInfo( strInstitutionName, strInstitutionAddress);
		}

		public virtual string GetInstitutionName()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetInstitutionName", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.GetInstitutionName();
		}

		public virtual string GetInstitutionAddress()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetInstitutionAddress", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.GetInstitutionAddress();
		}

		public virtual DateTime GetRecordingTime()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetRecordingTime", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			// The control's return value is explicitly cast to DateTime; if it cannot be
			// converted, the cast throws.
			return (DateTime)ocx.GetRecordingTime();
		}

		/// <summary>
		/// Returns the control's int as is, not a bool.
		/// </summary>
		public virtual int IsPacemakerReport()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("IsPacemakerReport", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.IsPacemakerReport();
		}

		public virtual void SetConfigFromFile(string pstrCommonConfig, string pstrHolterConfig)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetConfigFromFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.SetConfigFromFile( pstrCommonConfig, pstrHolterConfig);
		}

		public virtual void EndHolter()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("EndHolter", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.EndHolter();
		}

		public virtual void SetPacemakerPatient(int bPacemakerPatient)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("SetPacemakerPatient", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.SetPacemakerPatient( bPacemakerPatient);
		}

		public virtual void DoConfiguration()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("DoConfiguration", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.DoConfiguration();
		}

		public virtual void AboutBox()
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("AboutBox", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			ocx.AboutBox();
		}

		public virtual int GetReportToPdfFile(string fileName, string repFile, string ecgFile)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetReportToPdfFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.GetReportToPdfFile( fileName, repFile, ecgFile);
		}

		public virtual int GetReportToJpegFile(string jpegFileName, int resolution, int compression, string repFile, string ecgFile)
		{
			if (ocx == null)
			{
				throw new AxHost.InvalidActiveXStateException("GetReportToJpegFile", AxHost.ActiveXInvokeKind.MethodInvoke);
			}

			return ocx.GetReportToJpegFile( jpegFileName, resolution, compression, repFile, ecgFile);
		}

		/// <summary>
		/// Runs after AttachInterfaces; the cookie subscribes the multicaster to the control's
		/// _DHolterAnalystXEvents so the control's event calls reach it, and any exception here
		/// leaves the wrapper with no event delivery.
		/// </summary>
		protected override void CreateSink()
		{
			// Create the event multicaster that routes the control's events
			// to this wrapper.
			try
			{
				eventMulticaster = new AxHolterAnalystXEventMulticaster(this);

				// Connect the multicaster to the control's event interface

				cookie = new AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(HOLTERANALYSTXLib._DHolterAnalystXEvents));

			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Disconnecting ends the control's calls into the multicaster; exceptions are ignored so
		/// teardown continues.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// GetOcx returns the created COM object, cast here to the control's dispatch interface; if
		/// the cast throws, ocx stays null and every forwarding method throws
		/// InvalidActiveXStateException.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (HOLTERANALYSTXLib._DHolterAnalystX) GetOcx();
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Internal so the multicaster in this assembly can call it; when no handler is attached,
		/// the null check skips the call.
		/// </summary>
		internal void RaiseOnClickEvent(object sender, EventArgs e)
		{
			if (ClickEvent != null)
				ClickEvent(sender, e);
		}

		internal void RaiseOnHolterReportReady(object sender, EventArgs e)
		{
			if (HolterReportReady != null)
				HolterReportReady(sender, e);
		}

		internal void RaiseOnHolterReportChanged(object sender, EventArgs e)
		{
			if (HolterReportChanged != null)
				HolterReportChanged(sender, e);
		}

		internal void RaiseOnHolterAnalystEnding(object sender, EventArgs e)
		{
			if (HolterAnalystEnding != null)
				HolterAnalystEnding(sender, e);
		}


	}

	/// <summary>
	/// ClassInterfaceType.None exposes no generated class interface, so COM sees this object only
	/// through the event interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxHolterAnalystXEventMulticaster :  HOLTERANALYSTXLib._DHolterAnalystXEvents
	{
		
		/// <summary>
		/// The wrapper whose events this sink fires; set once in the constructor.
		/// </summary>
		private AxHolterAnalystX parent;

		public AxHolterAnalystXEventMulticaster(AxHolterAnalystX parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Called by the control through the connection point; passing parent as sender means
		/// handlers see the wrapper control, not this sink.
		/// </summary>
		public virtual void Click()
		{
			parent.RaiseOnClickEvent(parent, new EventArgs());
		}

		public virtual void HolterReportReady()
		{
			parent.RaiseOnHolterReportReady(parent, new EventArgs());
		}

		public virtual void HolterReportChanged()
		{
			parent.RaiseOnHolterReportChanged(parent, new EventArgs());
		}

		public virtual void HolterAnalystEnding()
		{
			parent.RaiseOnHolterAnalystEnding(parent, new EventArgs());
		}

	}
}
