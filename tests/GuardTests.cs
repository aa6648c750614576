/*
 * Checks the wrapper with no usable control: methods throw InvalidActiveXStateException naming the
 * method, and Text and Font still hold values.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using AxHOLTERANALYSTXLib;
using Xunit;

namespace Tests
{
	public class GuardTests
	{
		[Fact]
		public void MethodsThrowNamingThemselvesAndTextAndFontAreKeptBeforeAttaching()
		{
			AxHolterAnalystX ax = new AxHolterAnalystX();
			Assert.Contains("SetPatientData", Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.SetPatientData("Doe", "John", "", "1", "1970-01-01", 1, "", "")).ToString());
			Assert.Contains("GetVersion", Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.GetVersion()).ToString());
			// Text and Font, unlike methods, can be set and read back while nothing is attached.
			ax.Text = "early";
			Assert.Equal("early", ax.Text);
			ax.Font = new Font(FontFamily.GenericSerif, 17f);
			Assert.Equal(17f, ax.Font.Size);
		}

		[Fact]
		public void AControlOfAnotherTypeLeavesTheWrapperUnattached()
		{
			AxHolterAnalystX ax = new AxHolterAnalystX();
			// This object is not a _DHolterAnalystX, so attaching it leaves calls failing.
			typeof(AxHost).GetField("instance", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ax, new object());
			typeof(AxHolterAnalystX).GetMethod("AttachInterfaces", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(ax, null);
			Assert.Throws<AxHost.InvalidActiveXStateException>(() => ax.EndHolter());
		}
	}
}
