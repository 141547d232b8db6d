/*
 * Saves the shared data set to a temporary file and loads it back. It also checks that saving
 * refuses to overwrite when told not to, and that a failed load keeps the data already held.
 */
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class SaveLoadTests
	{
		[Fact]
		public void WhatIsSavedLoadsBack()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderRoom tmpKitchen = Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			BuilderExcludeArea tmpDoor = Fixture.AddExclude(tmpKitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
			BuilderDataSet.Instance.AddExcludeByRoomToDataSet(tmpKitchen, tmpDoor, 2);
			string tmpPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

			Assert.True(BuilderDataSet.Instance.SaveToFile(tmpPath, true));
			// Resetting between the save and the load makes sure the checks read what came from
			// the file.
			Fixture.FreshHouse();
			BuilderDataSet.Instance.LoadFromFile(tmpPath);
			File.Delete(tmpPath);

			BuilderRoom tmpLoaded = BuilderDataSet.Instance.FindRoomByName("Kitchen");
			Assert.Equal(tmpHouse.ID, BuilderDataSet.Instance.House.ID);
			Assert.Equal(tmpKitchen.ID, tmpLoaded.ID);
			Assert.Equal(BuilderExcludeArea.ExcludeTypes.Door, Assert.Single(BuilderDataSet.Instance.FindExcludeAreasForRoom(tmpLoaded)).ExcludeType);
			Assert.Equal(2, Assert.Single(BuilderDataSet.Instance.GetExcludesByRoom()).ExcludeCount);
			// The wall area is worked out again after the load: 50688 less the 2880 door is 47808.
			Assert.Equal(47808, tmpLoaded.WallSqInches);
		}

		[Fact]
		public void SaveWithoutOverwriteLeavesAnExistingFileAlone()
		{
			Fixture.FreshHouse();
			string tmpPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			File.WriteAllText(tmpPath, "kept");

			Assert.False(BuilderDataSet.Instance.SaveToFile(tmpPath, false));
			Assert.Equal("kept", File.ReadAllText(tmpPath));
			// A null stream is refused with false rather than an exception.
			Assert.False(BuilderDataSet.Instance.SaveToFile((Stream)null));
			File.Delete(tmpPath);
		}

		[Fact]
		public void AMissingOrRefusedFileKeepsTheData()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			Fixture.AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
			MemoryStream tmpDtd = new MemoryStream(Encoding.UTF8.GetBytes("<!DOCTYPE HouseCollection []><HouseCollection/>"));

			// A path with no file loads nothing and throws nothing, while a document with a
			// DOCTYPE throws XmlException. Either way the kitchen is still there afterwards.
			BuilderDataSet.Instance.LoadFromFile(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
			Assert.Throws<XmlException>(() => BuilderDataSet.Instance.LoadFromFile(tmpDtd));
			Assert.True(BuilderDataSet.Instance.RoomExistsByName("Kitchen"));
		}
	}
}
