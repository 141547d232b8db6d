/*
 * Opens the About form modelessly and checks its caption and that its labels show the program
 * title and version.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

using BuilderAssistantPda;

// The tests share BuilderDataSet.Instance, so none of them runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BuilderAssistant.Tests
{
	public class AboutTests
	{
		[Fact]
		public void AboutShowsTitleAndVersion()
		{
			using (About tmp = new About())
			{
				tmp.Show();
				// Only labels placed directly on the form are read.
				string[] tmpTexts = tmp.Controls.OfType<Label>().Select(l => l.Text).ToArray();

				Assert.True(tmp.Visible);
				Assert.Equal("About", tmp.Text);
				Assert.Contains("Builder's Assistant", tmpTexts);
				Assert.Contains("Version 1.0.0", tmpTexts);
			}
		}
	}
}
