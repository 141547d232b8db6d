/*
 * Links a door to two rooms and a window to one, then checks which rows ConstructHouseDataSet
 * copies from the house into a new data set.
 */
using System.Data;
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class ConstructHouseDataSetTests
	{
		[Fact]
		public void HoldsTheHouseItsRoomsAndTheirLinkedAreasOnce()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderRoom tmpKitchen = Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			BuilderRoom tmpDen = Fixture.AddRoom(tmpHouse, "Den", 150, 180, 96);
			Fixture.AddRoom(tmpHouse, "Hall", 40, 200, 96);
			BuilderExcludeArea tmpDoor = Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			BuilderExcludeArea tmpWindow = Fixture.AddExclude(tmpKitchen, "Window", BuilderExcludeArea.ExcludeTypes.Window, 48, 36);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpDen, tmpDoor, 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpWindow, 1);

			DataSet tmpSet = BuilderDataSet.ConstructHouseDataSet(BuilderDataSet.Instance.House);

			// The house row's GUID column holds the ID as a string. The door, though linked twice,
			// is one area row, and no link rows are copied even though the shared set holds three
			// links. A null house gives null.
			Assert.Equal(tmpHouse.ID.ToString(), ((DataRow)Assert.Single(tmpSet.Tables["Houses"].Rows))["GUID"]);
			Assert.Equal(3, tmpSet.Tables["Rooms"].Rows.Count);
			Assert.Equal(2, tmpSet.Tables["ExcludeAreas"].Rows.Count);
			Assert.Empty(tmpSet.Tables["ExcludesByRoom"].Rows);
			Assert.Equal(3, BuilderDataSet.Instance.RoomCount);
			Assert.Equal(3, BuilderDataSet.Instance.GetExcludesByRoom().Length);
			Assert.Null(BuilderDataSet.ConstructHouseDataSet(null));
		}
	}
}
