/*
 * Checks how a room adds, renames and removes exclude areas by name, how single and batch adds to
 * the shared data set differ, and how exclude type names are parsed.
 */
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class ExcludeAreaTests
	{
		[Fact]
		public void ManagesExcludeAreasByName()
		{
			BuilderRoom tmpKitchen = Fixture.AddRoom(Fixture.FreshHouse(), "Kitchen", 120, 144, 96);
			BuilderExcludeArea tmpDoor = Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			Fixture.AddExclude(tmpKitchen, "Window", BuilderExcludeArea.ExcludeTypes.Window, 48, 36);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 1);
			BuilderExcludeArea tmpCopy = new BuilderExcludeArea();
			tmpCopy.ExcludeName = "Door";

			// A second area named Door is refused, so the count stays at the two added.
			Assert.False(tmpKitchen.AddExcludeArea(tmpCopy));
			Assert.Equal(2, BuilderDataSet.Instance.ExcludeAreasCount);
			Assert.True(tmpKitchen.RenameExcludeArea("Door", "Front Door"));
			// Only the door is linked, so the renamed door is the kitchen's one linked area.
			Assert.Equal("Front Door", Assert.Single(BuilderDataSet.Instance.FindExcludeAreasForRoom(tmpKitchen)).ExcludeName);
			// Removing the window leaves the door as the data set's only area.
			Assert.True(tmpKitchen.RemoveExcludeArea("Window"));
			Assert.Equal(tmpDoor.ID, Assert.Single(BuilderDataSet.Instance.GetExcludeAreas()).ID);
		}

		[Fact]
		public void RenameAndRemoveRefuseMissingOrTakenNames()
		{
			BuilderRoom tmpKitchen = Fixture.AddRoom(Fixture.FreshHouse(), "Kitchen", 120, 144, 96);
			Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			Fixture.AddExclude(tmpKitchen, "Window", BuilderExcludeArea.ExcludeTypes.Window, 48, 36);

			// Renaming onto a name in use, renaming a name that is not there and removing a
			// missing name each return false and change nothing.
			Assert.False(tmpKitchen.RenameExcludeArea("Door", "Window"));
			Assert.False(tmpKitchen.RenameExcludeArea("Skylight", "Hatch"));
			Assert.False(tmpKitchen.RemoveExcludeArea("Skylight"));
			Assert.Equal(2, BuilderDataSet.Instance.ExcludeAreasCount);
			Assert.True(BuilderDataSet.Instance.BuilderExcludeAreaExistsByName("Door"));
		}

		[Fact]
		public void BatchAddOnlyInsertsAndSingleAddUpdates()
		{
			Fixture.FreshHouse();
			BuilderExcludeArea tmpDoor = new BuilderExcludeArea();
			tmpDoor.ExcludeName = "Door";
			tmpDoor.ExcludeType = BuilderExcludeArea.ExcludeTypes.Door;
			tmpDoor.Width = 36;
			tmpDoor.Length = 80;

			// With no areas stored, the getter gives null rather than an empty array.
			Assert.Null(BuilderDataSet.Instance.GetExcludeAreas());
			// The batch add inserts the area once even when the same object is passed twice. A
			// later batch skips an area already stored, so FindExcludeAreaByID, which takes the ID
			// as a string, still sees width 36. Only the single add writes the change to 30.
			BuilderDataSet.Instance.AddBuilderExcludeAreaToDataSet(new BuilderExcludeArea[] { tmpDoor, tmpDoor });
			Assert.Equal(1, BuilderDataSet.Instance.ExcludeAreasCount);

			tmpDoor.Width = 30;
			BuilderDataSet.Instance.AddBuilderExcludeAreaToDataSet(new BuilderExcludeArea[] { tmpDoor });
			Assert.Equal(36, BuilderDataSet.Instance.FindExcludeAreaByID(tmpDoor.ID.ToString()).Width);
			BuilderDataSet.Instance.AddBuilderExcludeAreaToDataSet(tmpDoor);
			Assert.Equal(30, BuilderDataSet.Instance.FindExcludeAreaByName("Door").Width);
		}

		[Fact]
		public void ExcludeTypeParseMapsOnlyExactNames()
		{
			Assert.Equal(BuilderExcludeArea.ExcludeTypes.Door, BuilderExcludeArea.ExcludeTypeParse("Door"));
			Assert.Equal(BuilderExcludeArea.ExcludeTypes.Window, BuilderExcludeArea.ExcludeTypeParse("Window"));
			Assert.Equal(BuilderExcludeArea.ExcludeTypes.FloorArea, BuilderExcludeArea.ExcludeTypeParse("FloorArea"));
			Assert.Equal(BuilderExcludeArea.ExcludeTypes.WallArea, BuilderExcludeArea.ExcludeTypeParse("WallArea"));
			// Parsing is case-sensitive, so a name in the wrong case, or null, maps to Unknown.
			Assert.Equal(BuilderExcludeArea.ExcludeTypes.Unknown, BuilderExcludeArea.ExcludeTypeParse("door"));
			Assert.Equal(BuilderExcludeArea.ExcludeTypes.Unknown, BuilderExcludeArea.ExcludeTypeParse(null));
		}
	}
}
