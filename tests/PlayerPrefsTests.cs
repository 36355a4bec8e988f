/*
 * Checks that the typed preference wrappers return their default until a value is stored under
 * their key, and that any later wrapper on the same key then returns the stored value, for bools,
 * ints, longs, strings, string arrays and a JSON-stored struct.
 */
using CalsaLio.Statistics.Structs;
using CalsaLio.Utils.PlayerPrefs;
using Xunit;

namespace Planes.Tests
{
	public class PlayerPrefsTests : TestPrefs
	{
		[Fact]
		public void ValuesReadTheirDefaultUntilSetThenKeepWhatWasSet()
		{
			var flag = new BoolPP("flag", true);
			var count = new IntPP("count", 3);
			var text = new StringPP("text", null);
			Assert.True(flag);
			Assert.Equal(3, (int)count);
			Assert.Null(text.Value);

			flag.Value = false;
			count.Value = 7;
			text.Value = "word";

			// New wrappers on the same keys prove the values were stored and not only held by the
			// first instances, because the defaults passed here are no longer what they read.
			Assert.False(new BoolPP("flag", true));
			Assert.Equal(7, (int)new IntPP("count", 3));
			Assert.Equal("word", new StringPP("text", null).Value);
			Assert.Equal(5_000_000_000L, (long)new LongPP("missing", 5_000_000_000L));
		}

		[Fact]
		public void StringArrayGrowsByAddAndIsNullAfterClear()
		{
			var words = new StringArrayPP("words", '\n');
			Assert.Null(words.Value);

			words.Add("PLANE");
			words.Add("JET");
			Assert.Equal(new[] { "PLANE", "JET" }, new StringArrayPP("words", '\n').Value);

			words.Clear();
			Assert.Null(words.Value);
		}

		[Fact]
		public void CustomValueRoundTripsThroughJson()
		{
			var balance = new CustomPP<SoftCurrencyBalance>("balance", default(SoftCurrencyBalance));
			balance.Value = new SoftCurrencyBalance { added = 12, spent = 5 };

			SoftCurrencyBalance read = new CustomPP<SoftCurrencyBalance>("balance", default(SoftCurrencyBalance));
			Assert.Equal(12, read.added);
			Assert.Equal(5, read.spent);
		}
	}
}
