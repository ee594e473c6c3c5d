/*
 * Checks the simplejson parser and writer: typed reads that do not depend on the thread's culture,
 * and a built tree that survives a write and a re-parse with awkward characters. Also checks that
 * a missing key or index reads as an empty node, and that truncated text throws.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using com.zalrenix.server.simplejson;
using Xunit;

namespace DalreTro.Tests.Server
{
    public class JsonTests
    {
        [Fact]
        public void ParsedReplyReadsTypedValuesWhateverTheCulture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // In de-DE the decimal separator is a comma, so a culture-dependent read of "7.5" or
            // 200.5 would give a different number. The finally block restores the culture for the
            // tests that follow.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                // The reply mixes quoted and bare numbers and booleans, a capitalised "True" and
                // whitespace around the object, and every form must read back as the same typed
                // value.
                JSONClass root = (JSONClass)JSON.Parse(
                    " {\"status_code\":\"0\",\"time_left\":\"7.5\",\"spin_claim_time\":1700000000000,"
                    + "\"table_stake\":{\"small_blind\":\"100\",\"big_blind\":200.5},"
                    + "\"seat_array\":[{\"player_index\":\"2\",\"is_active\":\"True\"},{\"is_active\":false}]} ");

                Assert.Equal("0", (string)root["status_code"]);
                Assert.Equal(7.5f, root["time_left"].AsFloat);
                // 1700000000000 is larger than int.MaxValue (2147483647), so only AsLong can hold
                // it.
                Assert.Equal(1700000000000L, root["spin_claim_time"].AsLong);
                JSONClass stake = (JSONClass)root["table_stake"];
                Assert.Equal(100, stake.getDictionary()["small_blind"].AsInt);
                Assert.Equal(200.5, stake["big_blind"].AsDouble);
                JSONNode[] seats = root["seat_array"].AsArray.Childs.ToArray();
                Assert.Equal(2, seats.Length);
                Assert.Equal(2, seats[0]["player_index"].AsInt);
                Assert.True(seats[0]["is_active"].AsBool);
                Assert.False(seats[1]["is_active"].AsBool);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void SerializedTreeParsesBackWithStringsEscapedAndNumbersBare()
        {
            // The string holds a quote, a backslash, a newline, a tab, a control character and a
            // non-ASCII letter, each of which the writer has to escape or keep intact.
            string tricky = "a \"quoted\" \\ path\nline\t\u0001é";
            JSONClass root = new JSONClass();
            root.Add("name", tricky);
            root.Add("player_index", new JSONData(3));
            root.Add("registration", new JSONData(true));
            JSONArray cards = new JSONArray();
            cards.Add("As");
            cards.Add(new JSONClass());
            root.Add("card_array", cards);

            string text = root.ToString();
            Assert.Contains("\"player_index\":3", text);
            Assert.Contains("\"registration\":true", text);
            // The newline inside the name must come out escaped, never as a raw line break.
            Assert.DoesNotContain("\n", text);

            JSONNode back = JSON.Parse(text);
            Assert.Equal(tricky, (string)back["name"]);
            Assert.Equal(3, back["player_index"].AsInt);
            Assert.True(back["registration"].AsBool);
            Assert.Equal("As", (string)back["card_array"][0]);
            Assert.IsType<JSONClass>(back["card_array"][1]);
            // Writing the parsed tree again gives exactly the same text.
            Assert.Equal(text, back.ToString());
        }

        [Fact]
        public void MissingKeyReadsAsEmptyNodeAndBadTextThrows()
        {
            JSONNode root = JSON.Parse("{\"seat_array\":[]}");
            JSONNode missing = root["milestones_achieved"];

            // The cast to object forces a reference comparison, bypassing any == that the node
            // type defines; the node for a missing key must really exist.
            Assert.False((object)missing == null);
            Assert.Null((string)missing);
            Assert.Equal(0, missing.AsInt);
            Assert.False(missing.AsBool);
            Assert.Empty(missing.AsObject.getDictionary());
            Assert.Empty(missing["deeper"].AsArray.Childs);
            // An index past the end of an empty array also reads as 0.
            Assert.Equal(0, root["seat_array"][5].AsInt);
            Assert.Throws<FormatException>(() => JSON.Parse("{\"a\":"));
        }
    }
}
