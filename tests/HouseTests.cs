/*
 * Checks that adding the stored house again updates its row. A house with a new ID adds a second
 * row, and House still returns the first.
 */
using Xunit;

using TelvaVia.BuilderLib;

namespace BuilderAssistant.Tests
{
	public class HouseTests
	{
		[Fact]
		public void AddingTheHouseAgainUpdatesItsOneRow()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			tmpHouse.City = "Eugene";
			BuilderDataSet.Instance.AddBuilderHouseToDataSet(tmpHouse);

			Assert.Equal("Eugene", BuilderDataSet.Instance.House.City);
			Assert.Equal(tmpHouse.ID, BuilderDataSet.Instance.DataSetToBuilderHouse().ID);
			// Counting the rows of the saved XML shows the update made no second house row.
			Assert.Single(BuilderDataSet.HouseDataSetFromXml(Fixture.Saved()).Tables["Houses"].Rows);
		}

		[Fact]
		public void ANewHouseGetsARowOfItsOwn()
		{
			BuilderHouse tmpHouse = Fixture.FreshHouse();
			BuilderDataSet.Instance.AddBuilderHouseToDataSet(Fixture.NewHouse());

			Assert.Equal(tmpHouse.ID, BuilderDataSet.Instance.House.ID);
			Assert.Equal(2, BuilderDataSet.HouseDataSetFromXml(Fixture.Saved()).Tables["Houses"].Rows.Count);
		}
	}
}
