/*
 * Checks how room-to-area links are counted, refused, looked up and removed in the shared data
 * set.
 */
using System.Linq;
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class ExcludeByRoomTests
	{
		[Fact]
		public void LinkingAPairAgainAddsToItsCount()
		{
			BuilderRoom tmpKitchen = Fixture.AddRoom(Fixture.FreshHouse(), "Kitchen", 120, 144, 96);
			BuilderExcludeArea tmpDoor = Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 2);
			// Linking the same pair again adds to its one link, 2 + 3 = 5, rather than making a
			// second link.
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 3);

			ExcludeByRoom tmpLink = Assert.Single(BuilderDataSet.Instance.GetExcludesByRoom());
			Assert.Equal(5, tmpLink.ExcludeCount);
			Assert.Equal(tmpKitchen.ID, tmpLink.RoomID);
			Assert.Equal(tmpDoor.ID, tmpLink.ExcludeID);

			// After a save and reload the link count survives and still adds, giving 5 + 3 = 8.
			BuilderDataSet.Instance.LoadFromFile(Fixture.Saved());
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 3);
			Assert.Equal(8, Assert.Single(BuilderDataSet.Instance.GetExcludesByRoom()).ExcludeCount);
		}

		[Fact]
		public void NoRoomNoAreaOrNoCountLinksNothing()
		{
			BuilderRoom tmpKitchen = Fixture.AddRoom(Fixture.FreshHouse(), "Kitchen", 120, 144, 96);
			BuilderExcludeArea tmpDoor = Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);

			// A null room, a null area or a count of zero each add no link, so the getter gives
			// null.
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(null, tmpDoor, 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, null, 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 0);
			Assert.Null(BuilderDataSet.Instance.GetExcludesByRoom());
		}

		[Fact]
		public void LookupsAndRemoveActOnTheNamedPair()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderRoom tmpKitchen = Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			BuilderRoom tmpDen = Fixture.AddRoom(tmpHouse, "Den", 150, 180, 96);
			BuilderExcludeArea tmpDoor = Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			BuilderExcludeArea tmpWindow = Fixture.AddExclude(tmpKitchen, "Window", BuilderExcludeArea.ExcludeTypes.Window, 48, 36);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 3);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpWindow, 1);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpDen, tmpDoor, 1);

			// The count is of distinct linked areas, which is 2, not the sum of their counts, 3 +
			// 1. The rooms for the door come back Kitchen first, then Den.
			Assert.Equal(2, BuilderDataSet.Instance.FindExcludeAreasForRoomCount(tmpKitchen));
			Assert.Equal(new[] { "Kitchen", "Den" }, BuilderDataSet.Instance.FindRoomsForExcludeArea(tmpDoor).Select(r => r.RoomName));

			// Removing one pair leaves the kitchen's window link and the den's door link in place.
			BuilderDataSet.Instance.RemoveExcludeByRoomFromDataSet(tmpKitchen, tmpDoor);
			Assert.Equal("Window", Assert.Single(BuilderDataSet.Instance.FindExcludeAreasForRoom(tmpKitchen)).ExcludeName);
			Assert.Equal("Door", Assert.Single(BuilderDataSet.Instance.FindExcludeAreasForRoom(tmpDen)).ExcludeName);
		}
	}
}
