using System;

namespace TelvaVia.BuilderLib
{
	/// <summary>
	/// Makes the GUID keys of houses, rooms, exclude areas and their links.
	/// </summary>
	public class PocketGuid
	{
		/// <summary>
		/// A new random GUID; the framework's own generator does the work.
		/// </summary>
		public static Guid NewGuid()
		{
			return Guid.NewGuid();
		}
	}
}
