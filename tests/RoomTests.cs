/*
 * Checks how a house adds, renames and removes rooms by name, and how batch and single room adds
 * to the shared data set differ.
 */
using System;
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class RoomTests
	{
		[Fact]
		public void ManagesRoomsByName()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderRoom tmpKitchen = Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			Fixture.AddRoom(tmpHouse, "Den", 150, 180, 96);

			// A room with the same name is refused even with other sizes, and a rename keeps the
			// room's ID and frees the old name.
			Assert.False(tmpHouse.AddRoom(Fixture.NewRoom(tmpHouse, "Kitchen", 1, 1, 1)));
			Assert.Equal(2, BuilderDataSet.Instance.RoomCount);
			Assert.True(tmpHouse.RenameRoom("Kitchen", "Galley"));
			Assert.Equal(tmpKitchen.ID, BuilderDataSet.Instance.FindRoomByName("Galley").ID);
			Assert.False(BuilderDataSet.Instance.RoomExistsByName("Kitchen"));
			Assert.True(tmpHouse.RemoveRoom("Den"));
			Assert.Equal("Galley", Assert.Single(BuilderDataSet.Instance.GetRooms()).RoomName);
		}

		[Fact]
		public void RenameAndRemoveRefuseMissingOrTakenNames()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			Fixture.AddRoom(tmpHouse, "Den", 150, 180, 96);

			// Renaming onto a taken name, renaming a missing name and removing a missing name each
			// return false and leave both rooms.
			Assert.False(tmpHouse.RenameRoom("Kitchen", "Den"));
			Assert.False(tmpHouse.RenameRoom("Attic", "Loft"));
			Assert.False(tmpHouse.RemoveRoom("Attic"));
			Assert.Equal(2, BuilderDataSet.Instance.RoomCount);
			Assert.True(BuilderDataSet.Instance.RoomExistsByName("Kitchen"));
		}

		[Fact]
		public void BatchAddOnlyInsertsAndSingleAddUpdates()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderRoom tmpDen = Fixture.NewRoom(tmpHouse, "Bob's Den", 120, 144, 96);
			BuilderRoom tmpShed = Fixture.NewRoom(tmpHouse, "Shed", 60, 60, 84);
			tmpShed.HouseID = Guid.NewGuid();

			// With no rooms the getter gives null. The batch inserts the den once though it is
			// listed twice. The shed goes in under another house ID, so FindRoomsForHouse leaves
			// it out. A later batch skips the stored den and keeps width 120; only the single add
			// writes 100.
			Assert.Null(BuilderDataSet.Instance.BuilderRoomsFromDataSet());
			BuilderDataSet.Instance.AddBuilderRoomsToDataSet(new BuilderRoom[] { tmpDen, tmpShed, tmpDen });
			Assert.Equal(2, BuilderDataSet.Instance.BuilderRoomsFromDataSet().Length);
			Assert.Equal(tmpDen.ID, Assert.Single(BuilderDataSet.Instance.FindRoomsForHouse(tmpHouse)).ID);

			tmpDen.Width = 100;
			BuilderDataSet.Instance.AddBuilderRoomsToDataSet(new BuilderRoom[] { tmpDen });
			Assert.Equal(120, BuilderDataSet.Instance.FindRoomByID(tmpDen.ID.ToString()).Width);
			BuilderDataSet.Instance.AddBuilderRoomToDataSet(tmpDen);
			Assert.Equal(100, BuilderDataSet.Instance.FindRoomByName("Bob's Den").Width);
		}
	}
}
