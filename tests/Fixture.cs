using System.Data;
using System.IO;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	/// <summary>
	/// Puts the shared data set in a known state, as the program does: by loading a house file.
	/// </summary>
	internal static class Fixture
	{
		/// <summary>
		/// Loads a data set that holds one house, every field set, and no rooms or exclude areas.
		/// </summary>
		internal static BuilderHouse FreshHouse()
		{
			BuilderHouse ret = NewHouse();
			DataSet tmpSet = BuilderDataSet.ConstructHouseDataSet();
			tmpSet.Tables["Houses"].Rows.Add(((DataRow)ret).ItemArray);
			MemoryStream tmpStream = new MemoryStream();
			Stream tmpOut = tmpStream;
			BuilderDataSet.HouseDataSetToXml(tmpSet, ref tmpOut);
			BuilderDataSet.Instance.LoadFromFile(new MemoryStream(tmpStream.ToArray()));
			return ret;
		}

		/// <summary>
		/// A house not yet stored, with every field set.
		/// </summary>
		internal static BuilderHouse NewHouse()
		{
			BuilderHouse ret = new BuilderHouse();
			DataRow tmpRow = ret;
			for (int i = 1; i < tmpRow.Table.Columns.Count; i++)
				tmpRow[i] = tmpRow.Table.Columns[i].ColumnName + " of the house";
			return ret;
		}

		/// <summary>
		/// The shared data set as SaveToFile writes it, ready to read.
		/// </summary>
		internal static MemoryStream Saved()
		{
			MemoryStream tmp = new MemoryStream();
			BuilderDataSet.Instance.SaveToFile(tmp);
			return new MemoryStream(tmp.ToArray());
		}

		internal static BuilderRoom AddRoom(BuilderHouse house, string name, double width, double length, double height)
		{
			BuilderRoom ret = NewRoom(house, name, width, length, height);
			house.AddRoom(ret);
			return ret;
		}

		internal static BuilderRoom NewRoom(BuilderHouse house, string name, double width, double length, double height)
		{
			BuilderRoom ret = new BuilderRoom();
			ret.HouseID = house.ID;
			ret.RoomName = name;
			ret.Floor = 1;
			ret.Width = width;
			ret.Length = length;
			ret.Height = height;
			return ret;
		}

		internal static BuilderExcludeArea AddExclude(BuilderRoom room, string name, BuilderExcludeArea.ExcludeTypes type, double width, double length)
		{
			BuilderExcludeArea ret = new BuilderExcludeArea();
			ret.ExcludeName = name;
			ret.ExcludeType = type;
			ret.Width = width;
			ret.Length = length;
			room.AddExcludeArea(ret);
			return ret;
		}
	}
}
