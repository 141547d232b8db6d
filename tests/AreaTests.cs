/*
 * Builds rooms with linked exclude areas and checks the floor, wall and excluded areas the library
 * works out for each room and for the house.
 */
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class AreaTests
	{
		[Fact]
		public void ComputesRoomAndHouseAreas()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderRoom tmpKitchen = Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			Fixture.AddRoom(tmpHouse, "Den", 100, 100, 100);
			BuilderExcludeArea tmpIsland = Fixture.AddExclude(tmpKitchen, "Island", BuilderExcludeArea.ExcludeTypes.FloorArea, 24, 30);
			BuilderExcludeArea tmpDoor = Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpIsland, 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 1);

			// The kitchen floor, 120 × 144 = 17280 less the 720 island, is 16560. Its wall, 2 ×
			// (120 + 144) × 96 = 50688 less the 2880 door, is 47808, and the two areas excluded
			// make 3600. The den, with nothing linked, adds 10000 and 40000 to the house totals.
			Assert.Equal(2880, tmpDoor.SqInches);
			Assert.Equal(16560, tmpKitchen.FloorSqInches);
			Assert.Equal(47808, tmpKitchen.WallSqInches);
			Assert.Equal(3600, tmpKitchen.ExcludedSqInches);
			Assert.Equal(16560 + 10000, tmpHouse.TotalFloorSqInches);
			Assert.Equal(47808 + 40000, tmpHouse.TotalWallSqInches);
		}

		[Fact]
		public void WindowsAndWallCutOutsLowerOnlyTheWallAndUnknownNeither()
		{
			BuilderRoom tmpDen = Fixture.AddRoom(Fixture.FreshHouse(), "Den", 100, 100, 100);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpDen, Fixture.AddExclude(tmpDen, "Window", BuilderExcludeArea.ExcludeTypes.Window, 10, 10), 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpDen, Fixture.AddExclude(tmpDen, "Mural", BuilderExcludeArea.ExcludeTypes.WallArea, 10, 20), 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpDen, Fixture.AddExclude(tmpDen, "Vent", BuilderExcludeArea.ExcludeTypes.Unknown, 5, 5), 1);

			// The window's 100 and the mural's 200 come off only the wall. The 25 of the unknown
			// vent lowers neither area, yet it still counts in the excluded 325.
			Assert.Equal(10000, tmpDen.FloorSqInches);
			Assert.Equal(40000 - 100 - 200, tmpDen.WallSqInches);
			Assert.Equal(325, tmpDen.ExcludedSqInches);
		}
	}
}
