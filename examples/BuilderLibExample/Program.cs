/*
 * Opens the house file named by the first argument or, if no file is there, builds a sample house
 * with two rooms and three exclude areas and saves it to that path. Either way the report is then
 * read from BuilderDataSet.Instance.House. The two helpers only fill in a new room or exclude area
 * and hand it to its owner.
 */
using System;
using System.IO;

using TelvaVia.BuilderLib;

namespace BuilderLibExample
{
	/// <summary>
	/// Builds a house file through the library's own calls, or loads the one that exists, then
	/// prints each room's floor and wall area and the house's two totals.
	/// </summary>
	public class Program
	{
		static void Main(string[] args)
		{
			// With no argument, args[0] throws IndexOutOfRangeException before anything is read.
			string path = args[0];

			if (File.Exists(path))
				BuilderDataSet.Instance.LoadFromFile(path);
			else
			{
				BuilderHouse tmpHouse = new BuilderHouse();
				tmpHouse.OwnerName = "Pat Owner";
				tmpHouse.Street1 = "12 Main Street";
				tmpHouse.Street2 = "Unit 3";
				tmpHouse.City = "Springfield";
				tmpHouse.State = "OR";
				tmpHouse.Zip = "97477";
				tmpHouse.HomePhone = "555-0100";
				tmpHouse.HomeFax = "555-0101";
				tmpHouse.WorkPhone = "555-0102";
				tmpHouse.WorkFax = "555-0103";
				// The house goes into the shared data set first, because AddRoom adds through
				// BuilderDataSet.Instance.House and uses the house passed in only for its ID.
				BuilderDataSet.Instance.AddBuilderHouseToDataSet(tmpHouse);

				BuilderRoom kitchen = AddRoom(tmpHouse, "Kitchen", 120, 144, 96);
				BuilderRoom den = AddRoom(tmpHouse, "Den", 150, 180, 96);
				BuilderExcludeArea door = AddExcludeArea(kitchen, "Door", BuilderExcludeArea.ExcludeTypes.Door, 36, 80);
				BuilderExcludeArea window = AddExcludeArea(kitchen, "Window", BuilderExcludeArea.ExcludeTypes.Window, 48, 36);
				BuilderExcludeArea island = AddExcludeArea(kitchen, "Island", BuilderExcludeArea.ExcludeTypes.FloorArea, 24, 30);
				// AddExcludeArea only registers an area with a room, and these calls make the
				// links, each with a count of one. For the kitchen, the floor is 120 × 144 = 17280
				// less the 720 of the island, giving 16560. The wall is 2 × (120 + 144) × 96 =
				// 50688 less the 2880 of the door, giving 47808.
				BuilderDataSet.Instance.AddExcludeByRoomToDataSet(kitchen, door, 1);
				BuilderDataSet.Instance.AddExcludeByRoomToDataSet(kitchen, island, 1);
				BuilderDataSet.Instance.AddExcludeByRoomToDataSet(den, window, 1);

				BuilderDataSet.Instance.SaveToFile(path, true);
			}

			BuilderHouse house = BuilderDataSet.Instance.House;
			foreach (BuilderRoom r in house.Rooms)
				Console.WriteLine("{0}: floor {1} sq in ({2}), wall {3} sq in ({4})", r.RoomName,
					r.FloorSqInches, BuilderMath.ToSqFeetSqInches(r.FloorSqInches),
					r.WallSqInches, BuilderMath.ToSqFeetSqInches(r.WallSqInches));
			Console.WriteLine("House: floor {0} sq in ({1}), wall {2} sq in ({3})",
				house.TotalFloorSqInches, BuilderMath.ToSqFeetSqInches(house.TotalFloorSqInches),
				house.TotalWallSqInches, BuilderMath.ToSqFeetSqInches(house.TotalWallSqInches));
		}

		static BuilderRoom AddRoom(BuilderHouse house, string name, double width, double length, double height)
		{
			BuilderRoom tmp = new BuilderRoom();
			tmp.HouseID = house.ID;
			tmp.RoomName = name;
			tmp.Floor = 1;
			tmp.Width = width;
			tmp.Length = length;
			tmp.Height = height;
			BuilderDataSet.Instance.House.AddRoom(tmp);
			return tmp;
		}

		static BuilderExcludeArea AddExcludeArea(BuilderRoom room, string name, BuilderExcludeArea.ExcludeTypes type, double width, double length)
		{
			BuilderExcludeArea tmp = new BuilderExcludeArea();
			tmp.ExcludeName = name;
			tmp.ExcludeType = type;
			tmp.Width = width;
			tmp.Length = length;
			room.AddExcludeArea(tmp);
			return tmp;
		}
	}
}
