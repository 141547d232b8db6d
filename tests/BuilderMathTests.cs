/*
 * Checks the feet-and-inches formatting and parsing helpers, including the pair of text boxes
 * filled by reference.
 */
using System;
using System.Windows.Forms;
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class BuilderMathTests
	{
		[Fact]
		public void ConvertsMeasurements()
		{
			TextBox tmpFeet = new TextBox();
			TextBox tmpInches = new TextBox();
			BuilderMath.FeetInchesToString(75, ref tmpFeet, ref tmpInches);

			// 75 inches is 6 feet 3 inches in both directions, and the text boxes get each part
			// with two decimals.
			Assert.Equal("6' 3\"", BuilderMath.ToFeetInches(75));
			Assert.Equal("3' 6\"", BuilderMath.ToSqFeetSqInches(504));
			Assert.Equal(75, BuilderMath.ParseFromFeetInches("6' 3\""));
			Assert.Equal(75, BuilderMath.ParseFromFeetInches("6", "3"));
			Assert.Equal("6.00", tmpFeet.Text);
			Assert.Equal("3.00", tmpInches.Text);
		}

		[Fact]
		public void ParsesTextWithOneMark()
		{
			// A single mark is enough to parse, but text with neither mark throws.
			Assert.Equal(72, BuilderMath.ParseFromFeetInches("6'"));
			Assert.Equal(3, BuilderMath.ParseFromFeetInches("3\""));
		}

		[Fact]
		public void ParsingTextWithoutAMarkThrows()
		{
			Assert.Throws<IndexOutOfRangeException>(() => BuilderMath.ParseFromFeetInches("75"));
		}
	}
}
