/*
 * Drives the exclude selector form through its private controls: it picks a room, a count and an
 * area and presses the form's buttons. It then checks the links the form makes in the shared data
 * set.
 */
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using BuilderAssistantPda;
using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class ExcludeSelectorTests
	{
		static T Control<T>(ExcludeSelector form, string name)
		{
			// Reads a private field by name. If the form's field is renamed, GetField returns null
			// and the call throws NullReferenceException.
			return (T)typeof(ExcludeSelector).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		[Fact]
		public void AddAndRemoveLinkTheListRowToThePickedRoom()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderRoom tmpKitchen = Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			BuilderRoom tmpDen = Fixture.AddRoom(tmpHouse, "Den", 150, 180, 96);
			Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			BuilderExcludeArea tmpWindow = Fixture.AddExclude(tmpKitchen, "Window", BuilderExcludeArea.ExcludeTypes.Window, 48, 36);

			using (ExcludeSelector tmpForm = new ExcludeSelector())
			{
				tmpForm.Show();
				// Index 1 in the room box and row 1 in the list are expected to be the den and the
				// window, the second of each added.
				Control<ComboBox>(tmpForm, "cbExSelCurrRoom").SelectedIndex = 1;
				Control<NumericUpDown>(tmpForm, "udExSelExcludeCount").Value = 2;
				Control<ListView>(tmpForm, "lvExExcludeList").Items[1].Selected = true;
				Control<Button>(tmpForm, "btnExSelAdd").PerformClick();

				ExcludeByRoom tmpLink = Assert.Single(BuilderDataSet.Instance.GetExcludesByRoom());
				Assert.Equal(tmpDen.ID, tmpLink.RoomID);
				Assert.Equal(tmpWindow.ID, tmpLink.ExcludeID);
				Assert.Equal(2, tmpLink.ExcludeCount);
				Assert.Equal("Window", Control<ComboBox>(tmpForm, "cbExSelCurrExclude").Text);

				Control<Button>(tmpForm, "btnExSelRemove").PerformClick();
				Assert.Null(BuilderDataSet.Instance.GetExcludesByRoom());
				Control<Button>(tmpForm, "btnExSelCancel").PerformClick();
				Assert.False(tmpForm.Visible);
			}
		}

		[Fact]
		public void AddWithNoRoomLinksNothing()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			Fixture.AddExclude(Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96), "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			// Removing the room leaves its door area in the list, so row 0 exists while no room
			// can be picked.
			tmpHouse.RemoveRoom("Kitchen");

			using (ExcludeSelector tmpForm = new ExcludeSelector())
			using (Timer tmpTimer = new Timer())
			{
				tmpForm.Show();
				Control<ListView>(tmpForm, "lvExExcludeList").Items[0].Selected = true;
				// Closes the warning that Add shows.
				Form tmpWarning = null;
				tmpTimer.Interval = 200;
				// Add shows a modal warning, and PerformClick waits for it to close. A Windows
				// Forms timer ticks on the message loop that the warning runs, so this handler
				// takes any open form other than the selector as the warning and closes it.
				tmpTimer.Tick += delegate
				{
					foreach (Form tmpOpen in Application.OpenForms)
						if (tmpOpen != tmpForm)
							tmpWarning = tmpOpen;
					if (tmpWarning != null)
						tmpWarning.Close();
				};
				tmpTimer.Start();
				Control<Button>(tmpForm, "btnExSelAdd").PerformClick();
				tmpTimer.Stop();

				// The warning must have appeared, and nothing was linked.
				Assert.NotNull(tmpWarning);
				Assert.Empty(Control<ComboBox>(tmpForm, "cbExSelCurrExclude").Items);
				Assert.Null(BuilderDataSet.Instance.GetExcludesByRoom());
			}
		}
	}
}
