/*
 * Wraps one row of the exclude-areas table so that a door, window or cut-out area can be read and
 * written through typed properties. A new instance gets a detached row from a freshly built table
 * and a fresh GUID string. The DataRow constructor and Update(DataRow) copy six columns in from
 * another row, and Update(ref DataRow) writes the typed values back out. GUIDs are kept as strings
 * and the type as an integer, so the getters cast or parse on every read.
 */
using System;
using System.Data;

namespace TelvaVia.BuilderLib
{
	/// <summary>
	/// Summary description for BuilderExcludeArea.
	/// </summary>
	public class BuilderExcludeArea
	{
		#region PrivateMembers
		/// <summary>
		/// Backing row for every property; the implicit conversion and AsDataRow hand out this same
		/// row, not a copy.
		/// </summary>
		private DataRow		_classData;
		#endregion

		/// <summary>
		/// BuilderRoom subtracts Door, Window and WallArea from wall area and FloorArea from floor
		/// area; Unknown feeds neither.
		/// </summary>
		public enum ExcludeTypes
		{
			Door,
			Window,
			FloorArea,
			WallArea,
			Unknown,
		}
		public BuilderExcludeArea()
		{
			// The table is built anew for each instance, so the row stays detached until something
			// adds it elsewhere.
			_classData = BuilderDataSet.ConstructExcludeAreasTable().NewRow();
			_classData["GUID"] = PocketGuid.NewGuid().ToString();
		}

		public BuilderExcludeArea( DataRow fromDataRow )
		{
			// Values are copied into a new row, so later edits through this object do not change
			// fromDataRow.
			_classData = BuilderDataSet.ConstructExcludeAreasTable().NewRow();
			_classData["GUID"]				= fromDataRow["GUID"];
			_classData["Name"]				= fromDataRow["Name"];
			_classData["TypeOfExclude"]		= fromDataRow["TypeOfExclude"];
			_classData["Width"]				= fromDataRow["Width"];
			_classData["Length"]			= fromDataRow["Length"];
			_classData["SqInches"]			= fromDataRow["SqInches"];
		}

		public void Update( DataRow fromDataRow )
		{
			_classData["GUID"]				= fromDataRow["GUID"];
			_classData["Name"]				= fromDataRow["Name"];
			_classData["TypeOfExclude"]		= fromDataRow["TypeOfExclude"];
			_classData["Width"]				= fromDataRow["Width"];
			_classData["Length"]			= fromDataRow["Length"];
			_classData["SqInches"]			= fromDataRow["SqInches"];
		}

		public void Update( ref DataRow dstDataRow )
		{
			dstDataRow["GUID"]				= this.ID.ToString();
			dstDataRow["Name"]				= this.ExcludeName;
			// Stored as the enum's integer, which the ExcludeType getter casts back.
			dstDataRow["TypeOfExclude"]		= (int)(this.ExcludeType);
			dstDataRow["Width"]				= this.Width;
			dstDataRow["Length"]			= this.Length;
			dstDataRow["SqInches"]			= this.SqInches;
		}

		public static implicit operator DataRow( BuilderExcludeArea fromExcludeArea )
		{
			return fromExcludeArea._classData;
		}

		public Guid ID
		{
			// Throws if the column is null or not a GUID string.
			get{ return new Guid((string)_classData["GUID"]); }
			set{ _classData["GUID"] = value.ToString(); }
		}
		public string ExcludeName
		{
			get{ return (string)(_classData["Name"]); }
			set{ _classData["Name"] = value; }
		}
		public ExcludeTypes ExcludeType
		{
			get{ return (ExcludeTypes)(int)_classData["TypeOfExclude"]; }
			set{ _classData["TypeOfExclude"] = (int)value; }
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

		public double SqInches
		{
			get
			{
				// Reading replaces the stored value with Width times Length, so a value given to
				// the setter lasts only until the next read; for example, 36 by 80 gives 2880.
				_classData["SqInches"] = Width * Length;
				return (double)_classData["SqInches"];
			}
			set
			{
				_classData["SqInches"]= value;
			}
		}

		
		public DataRow AsDataRow
		{
			get{ return _classData; }
		}

		/// <summary>
		/// Matching is exact and case-sensitive; null, "door" or any other text yields Unknown.
		/// </summary>
		public static ExcludeTypes ExcludeTypeParse( string excludeTypeStr )
		{
			ExcludeTypes tmpType = ExcludeTypes.Unknown;
			switch( excludeTypeStr )
			{
				case "FloorArea":
					tmpType = ExcludeTypes.FloorArea;
					break;
				case "WallArea":
					tmpType = ExcludeTypes.WallArea;
					break;
				case "Window":
					tmpType = ExcludeTypes.Window;
					break;
				case "Door":
					tmpType = ExcludeTypes.Door;
					break;
				default:
					break;
			}
			return tmpType;
		}
	}
}
