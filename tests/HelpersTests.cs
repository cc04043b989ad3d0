/*
 * Checks that Helpers maps an enum value to its description and back, falls back to the member
 * name when there is no description, and returns null for an unknown description.
 */
using BriteNia.BabTTSNet;
using Xunit;

namespace BriteNia.Tests
{
	public class HelpersTests
	{
		[Fact]
		public void EnumDescriptionRoundTripsAndFallsBackToName()
		{
			Assert.Equal("Word", Helpers.GetEnumDescription(BabTtsMsgMask.BABTTS_EVENT_WORD));
			Assert.Equal(BabTtsMsgMask.BABTTS_EVENT_WORD, Helpers.GetEnumValue(typeof(BabTtsMsgMask), "Word"));
			Assert.Equal("BABTTS_EVENT_RESERVED1", Helpers.GetEnumDescription(BabTtsMsgMask.BABTTS_EVENT_RESERVED1));
			Assert.Null(Helpers.GetEnumValue(typeof(BabTtsMsgMask), "nothing"));
		}
	}
}
