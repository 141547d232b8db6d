/*
 * Wraps one row of the room table and computes floor and wall areas from its dimensions, minus the
 * exclude areas that the shared BuilderDataSet.Instance reports for this room. The DataRow
 * constructor copies nine columns into a new detached row. Update(DataRow) copies the same columns
 * into the existing row and accepts the changes, and Update(ref DataRow) writes the typed values
 * out. FloorSqInches and WallSqInches recompute on each read and store the result back, so the
 * row's area columns hold the last value read. Exclude areas are added, removed and renamed by
 * name through the data set.
 */
using System;
using System.Data;

namespace TelvaVia.BuilderLib
{
	/// <summary>
	/// Summary description for BuilderRoom.
	/// </summary>
	public class BuilderRoom
	{
		#region PrivateMembers
		/// <summary>
		/// Backing row for every property and for the area results written back by the getters.
		/// </summary>
		private DataRow _classData;
		#endregion

		public BuilderRoom()
		{
			_classData = BuilderDataSet.ConstructRoomTable().NewRow();
			_classData["GUID"] = PocketGuid.NewGuid().ToString();
		}

		public BuilderRoom( DataRow fromDataRow )
		{
			// Copies into a new row, so later edits do not reach fromDataRow.
			_classData = BuilderDataSet.ConstructRoomTable().NewRow();
				_classData["GUID"]		= fromDataRow["GUID"];
				_classData["HouseGUID"]		= fromDataRow["HouseGUID"];
				_classData["Name"]			= fromDataRow["Name"];
				_classData["Floor"]			= fromDataRow["Floor"];
				_classData["Width"]			= fromDataRow["Width"];
				_classData["Length"]		= fromDataRow["Length"];
				_classData["Height"]		= fromDataRow["Height"];
				_classData["FloorSqInches"]	= fromDataRow["FloorSqInches"];
				_classData["WallSqInches"]	= fromDataRow["WallSqInches"];
		}

		public void Update( DataRow fromDataRow )
		{
			// BeginEdit groups the nine writes; AcceptChanges then ends that edit and commits the
			// values as the row's current version.
			_classData.BeginEdit();
			_classData["GUID"]		= fromDataRow["GUID"];
			_classData["HouseGUID"]		= fromDataRow["HouseGUID"];
			_classData["Name"]			= fromDataRow["Name"];
			_classData["Floor"]			= fromDataRow["Floor"];
			_classData["Width"]			= fromDataRow["Width"];
			_classData["Length"]		= fromDataRow["Length"];
			_classData["Height"]		= fromDataRow["Height"];
			_classData["FloorSqInches"]	= fromDataRow["FloorSqInches"];
			_classData["WallSqInches"]	= fromDataRow["WallSqInches"];
			_classData.AcceptChanges();
		}

		public void Update( ref DataRow dstDataRow )
		{
			dstDataRow["GUID"]			= this.ID.ToString();
			dstDataRow["HouseGUID"]		= this.HouseID.ToString();
			dstDataRow["Name"]			= this.RoomName;
			// Floor is stored and read as an int.
			dstDataRow["Floor"]			= this.Floor;
			dstDataRow["Width"]			= this.Width;
			dstDataRow["Length"]		= this.Length;
			dstDataRow["Height"]		= this.Height;
			// Reads the computing getters, so exclusions are subtracted and this row's own area
			// columns are refreshed before they are copied.
			dstDataRow["FloorSqInches"]	= this.FloorSqInches;
			dstDataRow["WallSqInches"]	= this.WallSqInches;
		}

		public static implicit operator DataRow( BuilderRoom fromRoom )
		{
			return fromRoom._classData;
		}

		public Guid ID
		{
			get{ return new Guid((string)_classData["GUID"]); }
			set{ _classData["GUID"] = value.ToString(); }
		}
		public Guid HouseID
		{
			get{ return new Guid((string)_classData["HouseGUID"]); }
			set{ _classData["HouseGUID"] = value.ToString(); }
		}
		public string RoomName
		{
			get{ return (string)(_classData["Name"]); }
			set{ _classData["Name"] = value; }
		}
		public int Floor
		{
			get{ return (int)(_classData["Floor"]); }
			set{ _classData["Floor"] = value; }
		}
		public double Width
		{
			get{ return (double)(_classData["Width"]); }
			set{ _classData["Width"] = value; }
		}
		public double Length
		{
			get{ return (double)(_classData["Length"]); }
			set{ _classData["Length"] = value; }
		}
		public double Height
		{
			get{ return (double)(_classData["Height"]); }
			set{ _classData["Height"] = value; }
		}

		public double FloorSqInches
		{
			get
			{
				double		floorExcludeArea = 0.0f;
				double		tmpReturn;

				// Fetched once per read; null means the room has no exclude areas.
				BuilderExcludeArea[] tmpFloorExcludeAreas = ExcludedAreas;
				if( tmpFloorExcludeAreas != null )
				{
					// Only FloorArea exclusions count here; doors, windows and wall areas are
					// ignored.
					foreach( BuilderExcludeArea ex in tmpFloorExcludeAreas )
						if( ex.ExcludeType == BuilderExcludeArea.ExcludeTypes.FloorArea )
							floorExcludeArea += ex.SqInches;
				}

				// For example, 144 by 120 gives 17280, and a 24 by 36 FloorArea exclusion of 864
				// leaves 16416.
				tmpReturn = (this.Width * this.Length);
				tmpReturn -= floorExcludeArea;
				// Writing back keeps the column equal to the last computed value; a value given to
				// the setter lasts only until the next read.
				_classData["FloorSqInches"] = tmpReturn;

				return tmpReturn;
			}

			set{ _classData["FloorSqInches"] = value; }
		}
		public double WallSqInches
		{
			get
			{
				double		wallExcludeArea = 0.0f;
				double		tmpReturn;

				BuilderExcludeArea[] tmpWallExcludeAreas = ExcludedAreas;
				if( tmpWallExcludeAreas != null )
				{
					// Door, Window and WallArea exclusions count; FloorArea and Unknown are
					// skipped.
					foreach( BuilderExcludeArea ex in tmpWallExcludeAreas )
						if( (ex.ExcludeType == BuilderExcludeArea.ExcludeTypes.Door)
							|| (ex.ExcludeType == BuilderExcludeArea.ExcludeTypes.Window)
							|| (ex.ExcludeType == BuilderExcludeArea.ExcludeTypes.WallArea) )
							wallExcludeArea += ex.SqInches;
				}

				// Four walls, two of Width by Height and two of Length by Height, giving 2 × (W +
				// L) × H. For example, 144 by 120 at height 96 gives 50688, and a 36 by 80 door of
				// 2880 leaves 47808.
				tmpReturn = ( this.Width * this.Height);
				tmpReturn += ( this.Width * this.Height);
				tmpReturn += ( this.Length * this.Height);
				tmpReturn += ( this.Length * this.Height);
				tmpReturn -= wallExcludeArea;
				_classData["WallSqInches"] = tmpReturn;

				return tmpReturn;
			}
			set{ _classData["WallSqInches"] = value; }
		}
		public double ExcludedSqInches
		{
			get
			{
				// Sums the exclusions of every type, Unknown included, with no split between floor
				// and wall.
				double tmpTotal = 0.0f;
				BuilderExcludeArea[]	exAreas = ExcludedAreas;

				if( exAreas != null )
				{
					foreach( BuilderExcludeArea e in exAreas )
					{
						tmpTotal += e.SqInches;
					}
				}

				return tmpTotal;
			}
		}
		public BuilderExcludeArea[] ExcludedAreas
		{
			get
			{
				BuilderExcludeArea[] tmpRet = null;

				// Returns null rather than an empty array when the count is zero; the area getters
				// above check for null.
				if( BuilderDataSet.Instance.FindExcludeAreasForRoomCount(this) > 0 )
					tmpRet = BuilderDataSet.Instance.FindExcludeAreasForRoom( this );

				return tmpRet;
			}
		}

		public DataRow AsDataRow
		{
			get{ return _classData; }
		}

		///
		/// Method AddExcludeArea
		/// Description: will add a new exclude area to the room
		///
		public bool AddExcludeArea( BuilderExcludeArea newExcludeArea )
		{
			bool bRet = false;

			// A null area, or a name the data set already holds, returns false; the name check is
			// given only the name, not this room.
			if( ( newExcludeArea != null )
				&& ( BuilderDataSet.Instance.BuilderExcludeAreaExistsByName(newExcludeArea.ExcludeName) == false ) )
			{
				BuilderDataSet.Instance.AddBuilderExcludeAreaToDataSet( newExcludeArea );
				bRet = true;
			}
			return bRet;
		}
		
		///
		/// Method RemoveExcludeArea
		/// Description: removes exclude area specified from the room
		///
		public bool RemoveExcludeArea( string excludeAreaName )
		{
			bool bRet = false;

			// Returns false without change when no exclude area has that name.
			if( BuilderDataSet.Instance.BuilderExcludeAreaExistsByName(excludeAreaName) )
			{
				BuilderExcludeArea tmpExcludeArea = BuilderDataSet.Instance.FindExcludeAreaByName(excludeAreaName);

				BuilderDataSet.Instance.RemoveBuilderExcludeAreaFromDataSet( tmpExcludeArea );
				bRet = true;
			}
			return bRet;
		}

		public bool RenameExcludeArea( string excludeAreaName, string newExcludeAreaName )
		{
			bool bRet = false;

			if( BuilderDataSet.Instance.BuilderExcludeAreaExistsByName(excludeAreaName) )
			{
				if( BuilderDataSet.Instance.BuilderExcludeAreaExistsByName( newExcludeAreaName ) == false )
				{
					BuilderExcludeArea tmpExcludeArea = BuilderDataSet.Instance.FindExcludeAreaByName(excludeAreaName);
					// The area is removed before it is renamed, then added again through the data
					// set under its new name.
					BuilderDataSet.Instance.RemoveBuilderExcludeAreaFromDataSet( tmpExcludeArea );

					tmpExcludeArea.ExcludeName = newExcludeAreaName;

					BuilderDataSet.Instance.AddBuilderExcludeAreaToDataSet( tmpExcludeArea );
					bRet = true;
				}
			}
			return bRet;
		}

	}
}
