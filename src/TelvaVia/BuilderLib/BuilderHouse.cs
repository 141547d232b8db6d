/*
 * Wraps one row of the house table and reaches the shared BuilderDataSet.Instance for the house's
 * rooms. Unlike the room and exclude-area wrappers, the DataRow constructor and Update(DataRow)
 * keep the given row itself rather than copying its values, so later property sets write into that
 * row. The area totals fetch the rooms from the data set on each read and sum their computed
 * areas. AddRoom, RemoveRoom and RenameRoom check room names through the data set before changing
 * it, and report success as a bool.
 */
using System;
using System.Data;

namespace TelvaVia.BuilderLib
{
	/// <summary>
	/// Summary description for House.
	/// </summary>
	public class BuilderHouse
	{
		#region PrivateMembers
		/// <summary>
		/// Holds the owner and address columns; it may be a row that the caller also holds.
		/// </summary>
		private DataRow _classData;
		#endregion

		public BuilderHouse()
		{
			// Only the GUID is set here; the other columns start with the table's defaults.
			_classData = BuilderDataSet.ConstructHouseTable().NewRow();
			_classData["GUID"] = PocketGuid.NewGuid().ToString();
		}
		public BuilderHouse( DataRow fromDataRow )
		{
			_classData = fromDataRow;
		}

		public void Update( DataRow fromDataRow )
		{
			// Swaps in the caller's row without copying, so this object stops touching its
			// previous row.
			_classData = fromDataRow;
		}

		public void Update( ref DataRow dstDataRow )
		{
			// Copies each column through its typed property, so the GUID goes out as a string.
			dstDataRow["GUID"] = this.ID.ToString();
			dstDataRow["OwnerName"] = this.OwnerName;
			dstDataRow["Street1"] = this.Street1;
			dstDataRow["Street2"] = this.Street2;
			dstDataRow["City"] = this.City;
			dstDataRow["State"] = this.State;
			dstDataRow["Zip"] = this.Zip;
			dstDataRow["HomePhone"] = this.HomePhone;
			dstDataRow["HomeFax"] = this.HomeFax;
			dstDataRow["WorkPhone"] = this.WorkPhone;
			dstDataRow["WorkFax"] = this.WorkFax;
		}

		public static implicit operator DataRow( BuilderHouse fromHouse )
		{
			return fromHouse._classData;
		}

		public Guid ID
		{
			get{ return new Guid((string)_classData["GUID"]); }
			set{ _classData["GUID"] = value.ToString(); }
		}
		public string OwnerName
		{
			get{ return (string)(_classData["OwnerName"]); }
			set{ _classData["OwnerName"] = value; }
		}
		public string Street1
		{
			get{ return (string)(_classData["Street1"]); }
			set{ _classData["Street1"] = value; }
		}
		public string Street2
		{
			get{ return (string)(_classData["Street2"]); }
			set{ _classData["Street2"] = value; }
		}
		public string City
		{
			get{ return (string)(_classData["City"]); }
			set{ _classData["City"] = value; }
		}
		public string State
		{
			get{ return (string)(_classData["State"]); }
			set{ _classData["State"] = value; }
		}
		public string Zip
		{
			get{ return (string)(_classData["Zip"]); }
			set{ _classData["Zip"] = value; }
		}
		public string HomePhone
		{
			get{ return (string)(_classData["HomePhone"]); }
			set{ _classData["HomePhone"] = value; }
		}
		public string HomeFax
		{
			get{ return (string)(_classData["HomeFax"]); }
			set{ _classData["HomeFax"] = value; }
		}
		public string WorkPhone
		{
			get{ return (string)(_classData["WorkPhone"]); }
			set{ _classData["WorkPhone"] = value; }
		}
		public string WorkFax
		{
			get{ return (string)(_classData["WorkFax"]); }
			set{ _classData["WorkFax"] = value; }
		}
		/// <summary>
		/// Returns null rather than an empty array when the data set holds no rooms; the array
		/// comes from the data set as a whole, with no filtering by house here.
		/// </summary>
		public BuilderRoom[] Rooms
		{
			get
			{
				BuilderRoom[] tmpRet = null;
				if( BuilderDataSet.Instance.RoomCount > 0 )
					tmpRet = BuilderDataSet.Instance.BuilderRoomsFromDataSet();
				return tmpRet;
			}
		}
		public double TotalFloorSqInches
		{
			get
			{
				// Stays 0 when there are no rooms. Each room's FloorSqInches is recomputed as it
				// is summed; for example, rooms of 144 by 120 and 100 by 100 with no exclusions
				// give 17280 + 10000 = 27280.
				double tmpTotal = 0.0f;
				BuilderRoom[] tmpRooms = Rooms;

				if( tmpRooms != null )
				{
					foreach( BuilderRoom r in tmpRooms )
						tmpTotal += r.FloorSqInches;
				}

				return tmpTotal;
			}
		}
		public double TotalWallSqInches
		{
			get
			{
				// Works the same way as the floor total, but each room's wall area already has its
				// doors, windows and wall areas subtracted.
				double tmpTotal = 0.0f;
				BuilderRoom[] tmpRooms = Rooms;

				if( tmpRooms != null )
				{
					foreach( BuilderRoom r in tmpRooms )
						tmpTotal += r.WallSqInches;
				}

				return tmpTotal;
			}
		}
		public DataRow AsDataRow
		{
			get{ return _classData; }
		}

		///
		/// Method AddRoom
		/// Description: will add a new room to the house
		///
		public bool AddRoom( BuilderRoom newRoom )
		{
			bool bRet = false;

			// A null room, or a name the data set already holds, is refused with false and no
			// change.
			if( ( newRoom != null )
				&& ( BuilderDataSet.Instance.RoomExistsByName(newRoom.RoomName) == false ) )
			{
				BuilderDataSet.Instance.AddBuilderRoomToDataSet( newRoom );
				bRet = true;
			}
			return bRet;
		}

		///
		/// Method RemoveRoom
		/// Description: removes room specified from the house
		///
		public bool RemoveRoom( string roomName )
		{
			bool bRet = false;

			// Returns false without change when no room of that name exists.
			if( BuilderDataSet.Instance.RoomExistsByName(roomName) )
			{
				BuilderRoom tmpRoom = BuilderDataSet.Instance.FindRoomByName(roomName);

				BuilderDataSet.Instance.RemoveBuilderRoomFromDataSet( tmpRoom );
				bRet = true;
			}
			return bRet;
		}
		/// <summary>
		/// Returns false when the old name is missing or the new name is already taken; otherwise
		/// the found room takes the new name and is passed to AddBuilderRoomToDataSet.
		/// </summary>
		public bool RenameRoom( string roomName, string newRoomName )
		{
			bool bRet = false;

			if( BuilderDataSet.Instance.RoomExistsByName(roomName) )
			{
				if( BuilderDataSet.Instance.RoomExistsByName( newRoomName ) == false )
				{
					BuilderRoom tmpRoom = BuilderDataSet.Instance.FindRoomByName(roomName);
					tmpRoom.RoomName = newRoomName;

					BuilderDataSet.Instance.AddBuilderRoomToDataSet( tmpRoom );
					bRet = true;
				}
			}
			return bRet;
		}

	}
}
