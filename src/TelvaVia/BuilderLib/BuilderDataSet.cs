/*
 * Keeps the calculator's houses, rooms, exclude areas and room-to-exclude links in one ADO.NET
 * DataSet, reached through the static Instance. The four tables are keyed by a GUID string column.
 * Builder objects are made fresh from rows and write themselves back through Update(ref row). Each
 * change to the tables ends with AcceptChanges, so rows never stay in a pending state. Lookups
 * build Select filter strings and return null, not empty arrays, when nothing matches. Saving
 * writes XML, and loading replaces the whole DataSet with one read from XML.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;

namespace TelvaVia.BuilderLib
{
	/// <summary>
	/// BuilderDataSet wraps the representation of the BuilderHouse, BuilderRoom, BuilderExcludeArea
	/// objects as a ADO.Net DataSet that can be DataBound to DataGrids and ComboBoxes.
	/// </summary>
	public class BuilderDataSet
	{
		/// <summary>
		/// These names become the element names in the saved XML. Every Tables[...] and
		/// Tables.Contains lookup depends on them, so a file written with other names loads into
		/// tables this class never finds.
		/// </summary>
		private const string houseDataSetName = "HouseCollection";
		private const string houseTableName = "Houses";
		private const string roomsTableName = "Rooms";
		private const string excludeAreasTableName = "ExcludeAreas";
		private const string excludesByRoomTableName = "ExcludesByRoom";

		/// <summary>
		/// Every member reads and writes through this field. LoadFromFile swaps in a new DataSet
		/// rather than filling the current one.
		/// </summary>
		private DataSet	_dataSetContainer;

		/// <summary>
		/// The constructor is private, so Instance is the only object, and it starts with all four
		/// empty tables. The Tables.Contains checks therefore succeed until a load replaces the
		/// container.
		/// </summary>
		private BuilderDataSet()
		{
			// first time, we need to construct the tables
			_dataSetContainer = ConstructHouseDataSet();
		}

		/// <summary>
		/// Created once, the first time the class is used. FindExcludeAreasForRoom and
		/// FindRoomsForExcludeArea call back through Instance, which is this same object.
		/// </summary>
		public static readonly BuilderDataSet Instance = new BuilderDataSet();

		/// <summary>
		/// Doubles each apostrophe so a name such as Bob's Den becomes 'Bob''s Den' inside a Select
		/// filter instead of ending the literal early.
		/// </summary>
		private static string EscapeFilterValue(string filterValue)
		{
			return (filterValue == null) ? filterValue : filterValue.Replace("'", "''");
		}

		public BuilderHouse House
		{
			get
			{
				// Wraps the first Houses row in a new BuilderHouse on every get. If the table has
				// no rows, Rows[0] throws, so a house must be added or loaded first.
				return(new BuilderHouse(_dataSetContainer.Tables[houseTableName].Rows[0]));
			}
		}

		public static DataSet ConstructHouseDataSet()
		{
			DataSet returnedDataSet = new DataSet(houseDataSetName);

			// we need four tables for the three objects (houses, rooms, and areas)
			// and one for a table of pointers between rooms and areas
			returnedDataSet.Tables.Add(ConstructHouseTable());
			returnedDataSet.Tables.Add(ConstructRoomTable());
			returnedDataSet.Tables.Add(ConstructExcludeAreasTable());
			returnedDataSet.Tables.Add(ConstructExcludesByRoomTable());

			// Marks the new empty tables as unchanged, so the DataSet starts with no pending
			// changes.
			returnedDataSet.AcceptChanges();

			return returnedDataSet;
		}

		/// <summary>
		/// A null house gives null. Otherwise the new DataSet holds a copy of the house's row, of
		/// each room's row, and of each exclude area linked to those rooms, once even when it is
		/// linked to several rooms. No ExcludesByRoom rows are written here.
		/// </summary>
		public static DataSet ConstructHouseDataSet(BuilderHouse newHouse)
		{
			DataSet returnedDataSet = null;

			if (newHouse != null)
			{
				returnedDataSet = ConstructHouseDataSet();
				DataRow newRow = returnedDataSet.Tables[houseTableName].NewRow();
				newHouse.Update(ref newRow);
				returnedDataSet.Tables[houseTableName].Rows.Add(newRow);
				BuilderRoom[] tmpRooms = newHouse.Rooms;
				if (tmpRooms != null)
					foreach (BuilderRoom oneRoom in tmpRooms)
					{
						newRow = returnedDataSet.Tables[roomsTableName].NewRow();
						oneRoom.Update(ref newRow);
						returnedDataSet.Tables[roomsTableName].Rows.Add(newRow);
						BuilderExcludeArea[] tmpExcludes = oneRoom.ExcludedAreas;
						if (tmpExcludes != null)
							foreach (BuilderExcludeArea oneExclude in tmpExcludes)
								if (returnedDataSet.Tables[excludeAreasTableName].Select("GUID = '" + oneExclude.ID.ToString() + "'").Length == 0)
								{
									newRow = returnedDataSet.Tables[excludeAreasTableName].NewRow();
									oneExclude.Update(ref newRow);
									returnedDataSet.Tables[excludeAreasTableName].Rows.Add(newRow);
								}
					}
				returnedDataSet.AcceptChanges();
			}

			return returnedDataSet;
		}

		public static DataTable ConstructHouseTable()
		{
			DataTable returnedTable = new DataTable(houseTableName);

			// All house fields are strings, including the GUID key.
			returnedTable.Columns.Add("GUID", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("OwnerName", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("Street1", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("Street2", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("City", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("State", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("Zip", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("HomePhone", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("HomeFax", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("WorkPhone", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("WorkFax", System.Type.GetType("System.String"));

			DataColumn[] newPrimaryKey = new DataColumn[1];
			// Column 0, GUID, is the primary key. Adding a second row with the same GUID throws a
			// ConstraintException.
			newPrimaryKey[0] = returnedTable.Columns[0];
			returnedTable.PrimaryKey = newPrimaryKey;

			return returnedTable;
		}

		/// <summary>
		/// Same result as the House property, and the same need for at least one Houses row.
		/// </summary>
		public BuilderHouse DataSetToBuilderHouse()
		{
			return new BuilderHouse(_dataSetContainer.Tables[houseTableName].Rows[0]);
		}


		public void AddBuilderHouseToDataSet(BuilderHouse newHouse)
		{
			if (newHouse != null)
			{
				// Acts as an insert or update. When no row has this GUID, a new row is filled by
				// Update and added. Otherwise the existing row is overwritten in place, so calling
				// it twice for one house leaves one row.
				DataRow[] selRows = _dataSetContainer.Tables[houseTableName].Select("GUID = '" + newHouse.ID.ToString() + "'");
				if ((selRows != null) && (selRows.Length == 0))
				{
					DataRow newHouseRow = _dataSetContainer.Tables[houseTableName].NewRow();
					newHouse.Update(ref newHouseRow);
					_dataSetContainer.Tables[houseTableName].Rows.Add(newHouseRow);
				}
				else
					newHouse.Update(ref selRows[0]);

				// Commits the change so every row's RowState is back to Unchanged.
				_dataSetContainer.AcceptChanges();
			}
		}

		public static DataTable ConstructRoomTable()
		{
			DataTable returnedTable = new DataTable(roomsTableName);

			returnedTable.Columns.Add("GUID", System.Type.GetType("System.String"));
			// HouseGUID ties a room to its house and is what FindRoomsForHouse filters on.
			returnedTable.Columns.Add("HouseGUID", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("Name", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("Floor", System.Type.GetType("System.Int32"));
		
			// Sizes are doubles. The FloorSqInches and WallSqInches columns hold the areas
			// alongside the sizes.
			returnedTable.Columns.Add("Width", System.Type.GetType("System.Double"));
			returnedTable.Columns.Add("Length", System.Type.GetType("System.Double"));
			returnedTable.Columns.Add("Height", System.Type.GetType("System.Double"));
			returnedTable.Columns.Add("FloorSqInches", System.Type.GetType("System.Double"));
			returnedTable.Columns.Add("WallSqInches", System.Type.GetType("System.Double"));

			DataColumn[] newPrimaryKey = new DataColumn[1];
			newPrimaryKey[0] = returnedTable.Columns[0];
			returnedTable.PrimaryKey = newPrimaryKey;

			return returnedTable;
		}

		/// <summary>
		/// Returns null, not an empty array, when the table is missing or has no rows. Otherwise
		/// the array follows the table's row order.
		/// </summary>
		public BuilderRoom[] BuilderRoomsFromDataSet()
		{
			BuilderRoom[] returnArray = null;

			if (_dataSetContainer.Tables.Contains(roomsTableName) == true)
			{
				int rowCount = _dataSetContainer.Tables[roomsTableName].Rows.Count;
				if (rowCount > 0)
				{
					int i=0;
					returnArray = new BuilderRoom[rowCount];
					foreach (DataRow oneRoomRow in _dataSetContainer.Tables[roomsTableName].Rows)
						returnArray[i++] = new BuilderRoom(oneRoomRow);
				}
			}

			return returnArray;
		}

		public void AddBuilderRoomsToDataSet(BuilderRoom [] newRooms)
		{
			if (newRooms != null)
			{
				// A loaded file can lack this table, so it is rebuilt empty before any Select runs
				// against it.
				if (_dataSetContainer.Tables.Contains(roomsTableName) == false)
				{
					_dataSetContainer.Tables.Add(ConstructRoomTable());
					_dataSetContainer.AcceptChanges();
				}

				foreach (BuilderRoom oneRoom in newRooms)
				{
					// This batch form only inserts. A room whose GUID is already present is
					// skipped, not updated. If the array holds the same GUID twice, the second
					// Select finds the row just added, so only the first copy is stored.
					DataRow[] selRows = _dataSetContainer.Tables[roomsTableName].Select("GUID = '" + oneRoom.ID.ToString() + "'");
					if ((selRows != null) && (selRows.Length == 0))
					{
						DataRow newRoomRow = _dataSetContainer.Tables[roomsTableName].NewRow();
						oneRoom.Update(ref newRoomRow);
						_dataSetContainer.Tables[roomsTableName].Rows.Add(newRoomRow);
					}
				}

				_dataSetContainer.AcceptChanges();
			}
		}

		public void AddBuilderRoomToDataSet(BuilderRoom newRoom)
		{
			if (newRoom != null)
			{
				if (_dataSetContainer.Tables.Contains(roomsTableName) == false)
				{
					_dataSetContainer.Tables.Add(ConstructRoomTable());
					_dataSetContainer.AcceptChanges();
				}

				// Unlike the batch form, an existing room with this GUID is updated in place.
				DataRow[] selRows = _dataSetContainer.Tables[roomsTableName].Select("GUID = '" + newRoom.ID.ToString() + "'");
				if ((selRows != null) && (selRows.Length == 0))
				{
					DataRow newRoomRow = _dataSetContainer.Tables[roomsTableName].NewRow();
					newRoom.Update(ref newRoomRow);
					_dataSetContainer.Tables[roomsTableName].Rows.Add(newRoomRow);
				}
				else
					newRoom.Update(ref selRows[0]);

				_dataSetContainer.AcceptChanges();
			}
		}

		public void RemoveBuilderRoomFromDataSet(BuilderRoom selRoom)
		{
			if (selRoom != null)
				if (_dataSetContainer.Tables.Contains(roomsTableName) == true)
				{
					DataRow[] selRows = _dataSetContainer.Tables[roomsTableName].Select("GUID = '" + selRoom.ID.ToString() + "'");
					// Removes only when exactly one row matches. Rows in ExcludesByRoom that name
					// this room are left untouched.
					if ((selRows != null) && (selRows.Length == 1))
					{
						_dataSetContainer.Tables[roomsTableName].Rows.Remove(selRows[0]);
						_dataSetContainer.AcceptChanges();
					}
				}
		}

		public BuilderRoom FindRoomByName(string uniqueRoomName)
		{
			BuilderRoom returnRoom = null;

			if (_dataSetContainer.Tables.Contains(roomsTableName) == true)
			{
				// The room is returned only when exactly one row has this name. If two rooms are
				// named Kitchen, the result is null.
				DataRow[] selRows = _dataSetContainer.Tables[roomsTableName].Select("Name = '" + EscapeFilterValue(uniqueRoomName) + "'");
				if ((selRows != null) && (selRows.Length == 1))
					returnRoom = new BuilderRoom(selRows[0]);
			}

			return returnRoom;
		}

		public bool RoomExistsByName(string uniqueRoomName)
		{
			DataRow[] selRows = null;

			if (_dataSetContainer.Tables.Contains(roomsTableName) == true)
				selRows = _dataSetContainer.Tables[roomsTableName].Select("Name = '" + EscapeFilterValue(uniqueRoomName) + "'");

			// True only for a single match, so a duplicated name reads as not existing.
			return (selRows != null) && (selRows.Length == 1);
		}

		public BuilderRoom FindRoomByID(string roomIdStr)
		{
			BuilderRoom returnRoom = null;

			if (_dataSetContainer.Tables.Contains(roomsTableName) == true)
			{
				// The ID text is escaped like a name because it comes in as a plain string.
				DataRow[] selRows = _dataSetContainer.Tables[roomsTableName].Select("GUID = '" + EscapeFilterValue(roomIdStr) + "'");
				if ((selRows != null) && (selRows.Length == 1))
					returnRoom = new BuilderRoom(selRows[0]);
			}

			return returnRoom;
		}

		public int RoomCount
		{
			get
			{
				int returnCount = 0;

				// Gives 0 when the table is absent instead of throwing.
				if (_dataSetContainer.Tables.Contains(roomsTableName) == true)
					returnCount = _dataSetContainer.Tables[roomsTableName].Rows.Count;

				return returnCount;
			}
		}

		public BuilderRoom [] FindRoomsForHouse(BuilderHouse selHouse)
		{
			BuilderRoom [] returnRooms = null;

			if (selHouse != null)
			{
				DataRow[] selectRows = null;
				if (_dataSetContainer.Tables.Contains(roomsTableName))
				{
					// Returns the rooms whose HouseGUID equals the house's ID. A null house or no
					// match gives null.
					selectRows = _dataSetContainer.Tables[roomsTableName].Select("HouseGUID = '" + selHouse.ID.ToString() + "'");
					if ((selectRows != null) && (selectRows.Length > 0))
					{
						returnRooms = new BuilderRoom[selectRows.Length];
						
						int i = 0;
						foreach (DataRow foundRow in selectRows)
							returnRooms[i++] = new BuilderRoom(foundRow);
					}
				}
			}

			return returnRooms;
		}

		public BuilderRoom [] GetRooms()
		{
			BuilderRoom[] roomArray = null;

			// Gives the same result as BuilderRoomsFromDataSet, built with an index loop instead
			// of foreach.
			if (_dataSetContainer.Tables.Contains(roomsTableName))
			{
				DataRowCollection queryRooms = _dataSetContainer.Tables[roomsTableName].Rows;
				if ((queryRooms != null) && (queryRooms.Count > 0))
				{
					roomArray = new BuilderRoom [queryRooms.Count];
					for (int i=0 ; i<queryRooms.Count ; i++)
						roomArray[i] = new BuilderRoom(queryRooms[i]);
				}
		
			}

			return roomArray;
		}

		public static DataTable ConstructExcludeAreasTable()
		{
			DataTable returnedTable = new DataTable(excludeAreasTableName);

			returnedTable.Columns.Add("GUID", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("Name", System.Type.GetType("System.String"));
			// TypeOfExclude is stored as an Int32. It is copied into ExcludesByRoom.ExcludeType
			// when a room is linked to this area.
			returnedTable.Columns.Add("TypeOfExclude", System.Type.GetType("System.Int32"));
			returnedTable.Columns.Add("Width", System.Type.GetType("System.Double"));
			returnedTable.Columns.Add("Length", System.Type.GetType("System.Double"));
			returnedTable.Columns.Add("SqInches", System.Type.GetType("System.Double"));

			DataColumn[] newPrimaryKey = new DataColumn[1];
			newPrimaryKey[0] = returnedTable.Columns[0];
			returnedTable.PrimaryKey = newPrimaryKey;

			return returnedTable;
		}

		public void AddBuilderExcludeAreaToDataSet(BuilderExcludeArea[] newExcludeAreas)
		{
			if (newExcludeAreas != null)
			{
				// The table is added when missing, and the AcceptChanges at the end commits it
				// along with the rows.
				if (_dataSetContainer.Tables.Contains(excludeAreasTableName) == false)
					_dataSetContainer.Tables.Add(ConstructExcludeAreasTable());

				foreach (BuilderExcludeArea oneExclude in newExcludeAreas)
				{
					// Insert-only, like the room batch: areas whose GUID already exists are left
					// as they are.
					DataRow[] selRows = _dataSetContainer.Tables[excludeAreasTableName].Select("GUID = '" + oneExclude.ID.ToString() + "'");
					if ((selRows != null) && (selRows.Length == 0))
					{
						DataRow newExcludeRow = _dataSetContainer.Tables[excludeAreasTableName].NewRow();
						oneExclude.Update(ref newExcludeRow);
						_dataSetContainer.Tables[excludeAreasTableName].Rows.Add(newExcludeRow);
					}
				}

				_dataSetContainer.AcceptChanges();
			}
		}

		public void AddBuilderExcludeAreaToDataSet(BuilderExcludeArea newExcludeArea)
		{
			if (newExcludeArea != null)
			{
				if (_dataSetContainer.Tables.Contains(excludeAreasTableName) == false)
					_dataSetContainer.Tables.Add(ConstructExcludeAreasTable());

				// Single-area insert or update: an existing GUID is overwritten in place.
				DataRow[] selRows = _dataSetContainer.Tables[excludeAreasTableName].Select("GUID = '" + newExcludeArea.ID.ToString() + "'");
				if ((selRows != null) && (selRows.Length == 0))
				{
					DataRow newExcludeRow = _dataSetContainer.Tables[excludeAreasTableName].NewRow();
					newExcludeArea.Update(ref newExcludeRow);
					_dataSetContainer.Tables[excludeAreasTableName].Rows.Add(newExcludeRow);
				}
				else
					newExcludeArea.Update(ref selRows[0]);
				_dataSetContainer.AcceptChanges();
			}
		}

		public void RemoveBuilderExcludeAreaFromDataSet(BuilderExcludeArea selExclude)
		{
			if (selExclude != null)
			{
				DataRow[] selRows = _dataSetContainer.Tables[excludeAreasTableName].Select("GUID = '" + selExclude.ID.ToString() + "'");
				// Removes only on an exact single match. ExcludesByRoom rows that point at this
				// area stay.
				if ((selRows != null) && (selRows.Length == 1))
				{
					_dataSetContainer.Tables[excludeAreasTableName].Rows.Remove(selRows[0]);
					_dataSetContainer.AcceptChanges();
				}

			}
		}

		public BuilderExcludeArea [] GetExcludeAreas()
		{
			BuilderExcludeArea[] excludeAreaArray = null;

			if (_dataSetContainer.Tables.Contains(excludeAreasTableName))
			{
				DataRowCollection queryExcludeAreas = _dataSetContainer.Tables[excludeAreasTableName].Rows;
				if ((queryExcludeAreas != null) && (queryExcludeAreas.Count > 0))
				{
					excludeAreaArray = new BuilderExcludeArea [queryExcludeAreas.Count];
					for (int i=0 ; i<queryExcludeAreas.Count ; i++)
						excludeAreaArray[i] = new BuilderExcludeArea(queryExcludeAreas[i]);
				}
			}

			return excludeAreaArray;
		}

		public BuilderExcludeArea FindExcludeAreaByName(string excludeAreaName)
		{
			BuilderExcludeArea returnArea = null;

			if (_dataSetContainer.Tables.Contains(excludeAreasTableName) == true)
			{
				DataRow[] selRows = _dataSetContainer.Tables[excludeAreasTableName].Select("Name = '" + EscapeFilterValue(excludeAreaName) + "'");
				// An area is returned only when exactly one row has this name, so duplicate names
				// give null.
				if ((selRows != null) && (selRows.Length == 1))
					returnArea = new BuilderExcludeArea(selRows[0]);
			}

			return returnArea;		
		}

		public BuilderExcludeArea FindExcludeAreaByID(string excludeIdStr)
		{
			BuilderExcludeArea returnArea = null;

			if (_dataSetContainer.Tables.Contains(excludeAreasTableName) == true)
			{
				DataRow[] selRows = _dataSetContainer.Tables[excludeAreasTableName].Select("GUID = '" + EscapeFilterValue(excludeIdStr) + "'");
				if ((selRows != null) && (selRows.Length == 1))
					returnArea = new BuilderExcludeArea(selRows[0]);
			}

			return returnArea;		
		}

		public bool BuilderExcludeAreaExistsByName(string uniqueExcludeAreaName)
		{
			DataRow[] selRows = null;

			if (_dataSetContainer.Tables.Contains(excludeAreasTableName) == true)
				selRows = _dataSetContainer.Tables[excludeAreasTableName].Select("Name = '" + EscapeFilterValue(uniqueExcludeAreaName) + "'");

			// False when the table is missing, when no row has the name, or when the name is
			// duplicated.
			return (selRows != null) && (selRows.Length == 1);
		}

		public int ExcludeAreasCount
		{
			get
			{
				int returnCount = 0;

				// 0 when the table is absent.
				if (_dataSetContainer.Tables.Contains(excludeAreasTableName) == true)
					returnCount = _dataSetContainer.Tables[excludeAreasTableName].Rows.Count;
		
				return returnCount;
			}
		}

		/// <summary>
		/// Construct a new DataTable that has columns for mapping multiple exclude areas
		/// from a room.
		/// </summary>
		/// <returns>A new DataTable with a structure for mapping rooms to exclude areas.</returns>
		public static DataTable ConstructExcludesByRoomTable()
		{
			DataTable returnedTable = new DataTable(excludesByRoomTableName);

			returnedTable.Columns.Add("GUID", System.Type.GetType("System.String"));
			// RoomID and ExcludeID hold the GUID strings of the linked room and area. ExcludeType
			// is a copy of the area's type made at link time, and ExcludeCount says how many of
			// that area the room has.
			returnedTable.Columns.Add("RoomID", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("ExcludeID", System.Type.GetType("System.String"));
			returnedTable.Columns.Add("ExcludeType", System.Type.GetType("System.Int32"));
			returnedTable.Columns.Add("ExcludeCount", System.Type.GetType("System.Int32"));

			DataColumn[] newPrimaryKey = new DataColumn[1];
			newPrimaryKey[0] = returnedTable.Columns[0];
			returnedTable.PrimaryKey = newPrimaryKey;

			return returnedTable;
		}

		/// <summary>
		/// Determine how many exclude areas are in the data-set.
		/// </summary>
		/// <param name="selRoom">The Room to count exclude areas for.</param>
		/// <returns>The number of exclude areas for the given room.</returns>
		public int FindExcludeAreasForRoomCount(BuilderRoom selRoom)
		{
			int returnValue = 0;

			if (_dataSetContainer.Tables.Contains(excludesByRoomTableName))
			{
				// Counts link rows, not the sum of ExcludeCount. A room linked once to a door area
				// with count 3 returns 1.
				DataRow [] selectRows = _dataSetContainer.Tables[excludesByRoomTableName].Select("RoomID = '" + selRoom.ID.ToString() + "'");

				if ((selectRows != null) && (selectRows.Length > 0))
					returnValue = selectRows.Length;
			}

			return returnValue;
		}

		/// <summary>
		/// Build a list of BuilderExcludeArea(s) that this BuilderRoom will exclude from
		/// area calculations.
		/// </summary>
		/// <param name="selRoom">The BuilderRoom we want to find all exclude areas for.</param>
		/// <returns>An array of BuilderExcludeArea(s) that are to be excluded from the area of selRoom.</returns>
		public BuilderExcludeArea [] FindExcludeAreasForRoom(BuilderRoom selRoom)
		{
			BuilderExcludeArea [] returnValue = null;

			if (_dataSetContainer.Tables.Contains(excludesByRoomTableName))
			{
				DataRow [] selectRows = _dataSetContainer.Tables[excludesByRoomTableName].Select("RoomID = '" + selRoom.ID.ToString() + "'");
				if ((selectRows != null) && (selectRows.Length > 0))
				{
					returnValue = new BuilderExcludeArea[selectRows.Length];
					// Each link row's ExcludeID is looked up again in ExcludeAreas. An entry is
					// null when that area is missing or its GUID matches more than one row.
					for (int i=0 ; i<selectRows.Length ; i++)
						returnValue[i] = Instance.FindExcludeAreaByID((string)selectRows[i]["ExcludeID"]);
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Build a list of BuilderRoom(s) that use this Exclude Area.
		/// </summary>
		/// <param name="selExclude">The BuilderExcludeArea we want to find all rooms for.</param>
		/// <returns>An array of BuilderRoom(s) that use selExclude as an excluded area.</returns>
		public BuilderRoom [] FindRoomsForExcludeArea(BuilderExcludeArea selExclude)
		{
			BuilderRoom [] returnValue = null;

			if (_dataSetContainer.Tables.Contains(excludesByRoomTableName))
			{
				// The reverse of FindExcludeAreasForRoom: it filters link rows by ExcludeID and
				// looks up each RoomID.
				DataRow [] selectRows = _dataSetContainer.Tables[excludesByRoomTableName].Select("ExcludeID = '" + selExclude.ID.ToString() + "'");
				if ((selectRows != null) && (selectRows.Length > 0))
				{
					returnValue = new BuilderRoom[selectRows.Length];
					for (int i=0 ; i<selectRows.Length ; i++)
						returnValue[i] = Instance.FindRoomByID((string)selectRows[i]["RoomID"]);
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Build a list of ExcludeByRoom(s) from the DataSet runtime container. An ExcludeByRoom
		/// is a runtime association of rooms and excludes that represent overall excludes for
		/// a room.
		/// </summary>
		/// <returns>An array of ExcludeByRoom(s) that structure room to exclude associations.</returns>
		public ExcludeByRoom [] GetExcludesByRoom()
		{
			ExcludeByRoom [] excludeArray = null;

			if (_dataSetContainer.Tables.Contains(excludesByRoomTableName))
			{
				DataRowCollection queryExcludes = _dataSetContainer.Tables[excludesByRoomTableName].Rows;
				if ((queryExcludes != null) && (queryExcludes.Count > 0))
				{
					excludeArray = new ExcludeByRoom [queryExcludes.Count];
					// Each ExcludeByRoom wraps one link row, in table order. Null is returned when
					// there are none.
					for (int i=0 ; i<queryExcludes.Count ; i++)
						excludeArray[i] = new ExcludeByRoom(queryExcludes[i]);
				}
			}

			return excludeArray;
		}

		/// <summary>
		/// Add a exclusion to the running count for an individual room.
		/// </summary>
		/// <param name="builderRoom">We must have a room to manipulate.</param>
		/// <param name="selExclude">We must have an exclude area to subtract.</param>
		/// <param name="addCount">The count to accumulate for this exclude area.</param>
		public void AddExcludeByRoomToDataSet(BuilderRoom builderRoom, BuilderExcludeArea selExclude, int addCount)
		{
			// A null room, a null area, or a count of zero or less does nothing.
			if ((builderRoom != null) && (selExclude != null) && (addCount > 0))
			{
				if (_dataSetContainer.Tables.Contains(excludesByRoomTableName) == false)
					_dataSetContainer.Tables.Add(ConstructExcludesByRoomTable());

				// Both GUIDs together identify one link, so a room can link to many areas and an
				// area to many rooms.
				string selectStr = "RoomID = '" + builderRoom.ID.ToString() + "'" +
					" AND ExcludeID = '" + selExclude.ID.ToString() + "'";
				DataRow [] selRows = _dataSetContainer.Tables[excludesByRoomTableName].Select(selectStr);
				// A missing pair gets a row with addCount. When the pair exists, its ExcludeCount
				// grows by addCount, so adding 2 doors and then 3 more gives 5. Convert reads the
				// count whether the column holds an Int32 or, after LoadFromFile, text.
				if ((selRows != null) && (selRows.Length == 0))
				{
					DataRow newExcludeRow = _dataSetContainer.Tables[excludesByRoomTableName].NewRow();
					ExcludeByRoom selectExcludeRoom = new ExcludeByRoom();
					selectExcludeRoom.RoomID = builderRoom.ID;
					selectExcludeRoom.ExcludeID = selExclude.ID;
					selectExcludeRoom.ExcludeType = selExclude.ExcludeType;
					selectExcludeRoom.ExcludeCount = addCount;
					selectExcludeRoom.Update(ref newExcludeRow);
					_dataSetContainer.Tables[excludesByRoomTableName].Rows.Add(newExcludeRow);
				}
				else
					selRows[0]["ExcludeCount"] = Convert.ToInt32(selRows[0]["ExcludeCount"]) + addCount;
				// Commits the new or changed row, and a newly created table with it.
				_dataSetContainer.AcceptChanges();
			}
		}

		/// <summary>
		/// Remove a exclusion from a running count of excludes for a room.
		/// </summary>
		/// <param name="builderRoom">We must have a room to manipulate.</param>
		/// <param name="selExclude">We must have an exclude area to remove.</param>
		public void RemoveExcludeByRoomFromDataSet(BuilderRoom builderRoom, BuilderExcludeArea selExclude)
		{
			if ((builderRoom != null) && (selExclude != null) && (_dataSetContainer.Tables.Contains(excludesByRoomTableName) == true))
			{
				string selectStr = "RoomID = '" + builderRoom.ID.ToString() + "'" +
						" AND ExcludeID = '" + selExclude.ID.ToString() + "'";
				DataRow[] selRows = _dataSetContainer.Tables[excludesByRoomTableName].Select(selectStr);
				// Deletes every row for the pair, whatever its ExcludeCount, and commits only when
				// at least one row was removed.
				if ((selRows != null) && (selRows.Length > 0))
				{
					foreach (DataRow oneExcludeByRoom in selRows)
						_dataSetContainer.Tables[excludesByRoomTableName].Rows.Remove(oneExcludeByRoom);
					_dataSetContainer.AcceptChanges();
				}
			}
		}
		
		/// <summary>
		/// Save the builder dataset to a file in the input path and name. We overwrite
		/// the file if it already exists and overwrite is true; otherwise we create
		/// a new file of the specified name for the stream.
		/// </summary>
		/// <param name="pathName">Path and name of file to save.</param>
		/// <param name="overwriteFile">If we can overwrite an existing file.</param>
		/// <returns>success or failure</returns>
		public bool SaveToFile(string pathName, bool overwriteFile)
		{
			bool ioSuccessful = false;
			Stream saveStream = null;

			// With overwrite, File.Create truncates an existing file. Without it, an existing file
			// is left alone and the method returns false. Errors from File.Create are thrown to
			// the caller, not turned into false.
			if (overwriteFile == true)
				saveStream = File.Create(pathName);
			else if (File.Exists(pathName) == false)
				saveStream = File.Create(pathName);

			// The file is closed even when writing throws, so it is not left open.
			if (saveStream != null)
			{
				try
				{
					ioSuccessful = SaveToFile(saveStream);
				}
				finally
				{
					saveStream.Close();
				}
			}

			return ioSuccessful;
		}

		/// <summary>
		/// Save the builder dataset to the input stream.
		/// </summary>
		/// <param name="fileStream">The opened stream to  write to.</param>
		/// <returns>success or failure</returns>
		public bool SaveToFile(Stream fileStream)
		{
			bool ioSuccessful = false;

			// Returns true whenever a stream is given. An error during writing is thrown, not
			// reported as false.
			if (fileStream != null)
			{
				// Save to the file...
				HouseDataSetToXml(_dataSetContainer, ref fileStream);
				ioSuccessful = true;
			}

			return ioSuccessful;
		}

		/// <summary>
		/// Load this builder dataset from a file of the input path and name. We need to
		/// erase any existing rooms and areas in the runtime.
		/// </summary>
		/// <param name="pathName">Path and name of file to load.</param>
		public void LoadFromFile(string pathName)
		{
			Stream loadStream = null;

			// A missing file leaves the current data in place with no error. Otherwise every table
			// is replaced by the file's contents.
			if (File.Exists(pathName) == true)
			{
				loadStream = File.OpenRead(pathName);
				// The file is closed even when reading throws, so it is not left open.
				try
				{
					_dataSetContainer = HouseDataSetFromXml(loadStream);
				}
				finally
				{
					loadStream.Close();
				}
			}
		}

		/// <summary>
		/// Load this builder dataset from the input stream.  We need to erase any existing
		/// rooms and areas in the runtime.
		/// </summary>
		/// <param name="fileStream">An opened stream to get the XML from.</param>
		public void LoadFromFile(Stream fileStream)
		{
			// Replaces the whole container, so earlier rooms, areas and links are gone after the
			// call.
			_dataSetContainer = HouseDataSetFromXml(fileStream);
		}

		/// <summary>
		/// Convert an input XML stream with house data-set of houses, rooms and excludes
		/// to a DataSet.
		/// </summary>
		/// <param name="dataXml">An opened input stream to read Xml for House, Rooms and Excludes.</param>
		/// <returns>A Dataset that contains rooms and exclude areas.</returns>
		public static DataSet HouseDataSetFromXml(Stream dataXml)
		{
			DataSet returnedDataSet = new DataSet(houseDataSetName);
			XmlTextReader readerRawXml = new XmlTextReader(dataXml);
			// A document containing a DTD throws an XmlException instead of being processed.
			readerRawXml.DtdProcessing = DtdProcessing.Prohibit;
			// InferSchema ignores the inline schema that HouseDataSetToXml writes and builds
			// tables from the elements present. A table with no rows in the file is therefore
			// absent after loading, which is why the other members check Tables.Contains first.
			returnedDataSet.ReadXml(readerRawXml, XmlReadMode.InferSchema);

			// Marks every loaded row Unchanged, matching the state after an add or remove.
			returnedDataSet.AcceptChanges();
			readerRawXml.Close();

			return returnedDataSet;
		}

		/// <summary>
		/// Convert an input data-set of rooms and exclude into an Xml structure
		/// in an input memory stream.
		/// </summary>
		/// <param name="inputDataSet">The data-set that contains room and exclude structures.</param>
		/// <param name="dataXml">An open output stream for Xml export.</param>
		public static void HouseDataSetToXml(DataSet inputDataSet, ref Stream dataXml)
		{
			if ((inputDataSet != null) && (dataXml != null))
			{
				// Writes UTF-8. WriteSchema puts an inline XSD ahead of the data.
				XmlTextWriter writerRawXml = new XmlTextWriter(dataXml, System.Text.Encoding.UTF8);
				inputDataSet.WriteXml(writerRawXml, XmlWriteMode.WriteSchema);
				// Closing the writer also closes the stream it was given, so callers should not
				// reuse that stream.
				writerRawXml.Close();
			}
		}
	}
}
