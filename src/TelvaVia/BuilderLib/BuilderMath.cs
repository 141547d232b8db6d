/*
 * Converts between inch values and feet-and-inches text. The formatters split inches into whole
 * feet and leftover inches. The parsers split text on the foot and inch marks and combine the
 * parts back into inches. Every method is static, and none keeps any state.
 */
using System;
using System.Windows.Forms;

namespace TelvaVia.BuilderLib
{
	/// <summary>
	/// Common math utilties for the builder's assistant application.
	/// </summary>
	public class BuilderMath
	{
		public BuilderMath()
		{
		}

		/// <summary>
		/// Transform double measurement into Feet and Inches as seperate values and then
		/// output those values as formatted strings into the corresponding edit boxes.
		/// </summary>
		/// <param name="measureInches">The input measurement measured in inches.</param>
		/// <returns>Output string with format "feet'x inches"y".</returns>
		public static string ToFeetInches(double measureInches)
		{
			// Rounded to whole inches first, so 71.6 inches carries into 6' 0" and never shows 12".
			measureInches = Math.Round(measureInches, MidpointRounding.AwayFromZero);
			double dblFeet = Math.Floor(measureInches/12);
			double dblInches = measureInches % 12.0;
			
			// For 75 inches: feet = floor(6.25) = 6 and inches = 75 % 12 = 3, giving 6' 3".
			return String.Format("{0:F0}' {1:F0}\"", dblFeet, dblInches);
		}

		/// <summary>
		/// Transform double area measurement into Feet and Inches as seperate values and then
		/// output those values as formatted strings into the corresponding edit boxes.
		/// </summary>
		/// <param name="measureSqInches">The input area measurement measured in square inches.</param>
		/// <returns>Output string with format "feet'x inches"y".</returns>
		public static string ToSqFeetSqInches(double measureSqInches)
		{
			// Rounded to the 12 square inches that one shown inch stands for, so 143 square inches
			// carries into 1' 0" and never shows 12".
			measureSqInches = Math.Round(measureSqInches/12.0, MidpointRounding.AwayFromZero)*12.0;
			double dblSqFeet = Math.Floor(measureSqInches/144.0);
			// The leftover square inches are taken as a fraction of a square foot and then scaled
			// by 12 for display. For 504 square inches: floor(3.5) = 3 square feet, (504 − 432) /
			// 144 = 0.5, and 0.5 × 12 = 6, giving 3' 6".
			double dblSqInches = (measureSqInches - dblSqFeet*144.0) / 144.0;
			
			return String.Format("{0:F0}' {1:F0}\"", dblSqFeet, dblSqInches*12.0);
		}

		/// <summary>
		/// Transform double measurement into Feet and Inches as seperate values and then
		/// output those values as formatted strings into the corresponding edit boxes.
		/// </summary>
		/// <param name="measureInches">The input area measurement measured in feet and inches.</param>
		/// <param name="tbFeetRef">The edit box to output the 'integer' part of the measurement.</param>
		/// <param name="tbInchesRef">The edit box to output the 'float' part of the measurement.</param>
		public static void FeetInchesToString(double measureInches, ref TextBox tbFeetRef, ref TextBox tbInchesRef)
		{
			double dblFeet = Math.Floor(measureInches/12);
			double dblInches = measureInches % 12.0;

			// The same split as ToFeetInches goes into two boxes: 75 inches puts 6.00 in the feet
			// box and 3.00 in the inches box.
			tbFeetRef.Text = string.Format("{0:F2}", dblFeet);
			tbInchesRef.Text = string.Format("{0:F2}", dblInches);
		}

		/// <summary>
		/// Transform feet and inches expression string into an actual measurement.
		/// </summary>
		/// <param name="feetInchesStr"></param>
		/// <returns></returns>
		public static double ParseFromFeetInches(string feetInchesStr)
		{
			double fResult = 0.0;

			// uh, oh, we have to figure out what is feet and what is inches...
			// Text with an inch mark and no foot mark, such as 3", holds inches alone.
			if ((feetInchesStr.IndexOf('\'') < 0) && (feetInchesStr.IndexOf('"') >= 0))
				feetInchesStr = "0'" + feetInchesStr;
			string[] parseString = feetInchesStr.Split(new char[] {'"', '\''});
			// Splitting 6' 3" on both marks gives "6", " 3" and "", so the first two parts are
			// feet and inches; an empty inches part, as in 6', counts as 0. The text must contain
			// at least one mark, or reading the second part throws.
			fResult = ParseFromFeetInches(parseString[0], (parseString[1].Trim().Length > 0) ? parseString[1] : "0");

			// every time, we should return a well-formed measurement...
			return fResult;
		}

		public static double ParseFromFeetInches(string feetStr, string inchesStr)
		{
			return Convert.ToDouble(feetStr)*12.0 + Convert.ToDouble(inchesStr);
		}
	}
}
