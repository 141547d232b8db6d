/*
 * Wraps one row of the excludes-by-room table, linking a room GUID to an exclude-area GUID with an
 * exclude type and a count. The DataRow constructor copies five columns into a new detached row,
 * Update(DataRow) overwrites the existing row's columns, and Update(ref DataRow) writes the typed
 * values back out. GUIDs are held as strings and the type as an integer, so every getter casts or
 * parses the stored value.
 */
using System;
using System.Data;

namespace TelvaVia.BuilderLib
{
	/// <summary>
	/// Summary description for ExcludeByRoom.
	/// </summary>
	public class ExcludeByRoom
	{
		#region PrivateMembers
		/// <summary>
		/// Backing row for every property; the implicit conversion hands out this same row.
		/// </summary>
		private DataRow		_classData;
		#endregion

		public ExcludeByRoom()
		{
			// Only the GUID is set here; the links, type and count start with the table's
			// defaults.
			_classData = BuilderDataSet.ConstructExcludesByRoomTable().NewRow();
			_classData["GUID"] = PocketGuid.NewGuid().ToString();
		}

		public ExcludeByRoom( DataRow fromDataRow )
		{
			// Copies into a new row, so edits through this object leave fromDataRow unchanged.
			_classData = BuilderDataSet.ConstructExcludesByRoomTable().NewRow();
			_classData["GUID"]				= fromDataRow["GUID"];
			_classData["RoomID"]			= fromDataRow["RoomID"];
			_classData["ExcludeID"]			= fromDataRow["ExcludeID"];
			_classData["ExcludeType"]		= fromDataRow["ExcludeType"];
			_classData["ExcludeCount"]		= fromDataRow["ExcludeCount"];
		}

		public void Update( DataRow fromDataRow )
		{
			_classData["GUID"]				= fromDataRow["GUID"];
			_classData["RoomID"]			= fromDataRow["RoomID"];
			_classData["ExcludeID"]			= fromDataRow["ExcludeID"];
			_classData["ExcludeType"]		= fromDataRow["ExcludeType"];
			_classData["ExcludeCount"]		= fromDataRow["ExcludeCount"];
		}

		public void Update( ref DataRow dstDataRow )
		{
			dstDataRow["GUID"]				= this.ID.ToString();
			dstDataRow["RoomID"]			= this.RoomID;
			dstDataRow["ExcludeID"]			= this.ExcludeID;
			// Stored as the enum's integer, matching the ExcludeType getter's cast.
			dstDataRow["ExcludeType"]		= (int)(this.ExcludeType);
			dstDataRow["ExcludeCount"]		= this.ExcludeCount;
		}


		public static implicit operator DataRow( ExcludeByRoom fromExcludesByRoom )
		{
			return fromExcludesByRoom._classData;
		}

		public Guid ID
		{
			get{ return new Guid((string)_classData["GUID"]); }
			set{ _classData["GUID"] = value.ToString(); }
		}
		public Guid RoomID
		{
			// Parses the stored string; the setter stores value.ToString(), so a value
			// round-trips.
			get{ return new Guid((string)_classData["RoomID"]); }
			set{ _classData["RoomID"] = value.ToString(); }
		}
		public Guid ExcludeID
		{
			get{ return new Guid((string)_classData["ExcludeID"]); }
			set{ _classData["ExcludeID"] = value.ToString(); }
		}
		public BuilderExcludeArea.ExcludeTypes ExcludeType
		{
			// Casts to int and then to the enum, so a stored integer outside the enum still
			// converts without error.
			get{ return (BuilderExcludeArea.ExcludeTypes)(int)(_classData["ExcludeType"]); }
			set{ _classData["ExcludeType"] = (int)value; }
		}
		public int ExcludeCount
		{
			// The count is read and written as an int with no range check.
			get{ return (int)(_classData["ExcludeCount"]); }
			set{ _classData["ExcludeCount"] = value; }
		}
	}
}
