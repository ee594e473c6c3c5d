/*
 * Evaluates poker hands of five, six or seven cards, each card an int with its rank above the low
 * two bits and its suit in them. Ranks run through a chain of precomputed tables, each lookup
 * giving the base for the next card's index, while a packed per-suit counter detects a flush and
 * switches to a table indexed by that suit's rank bits. The static eval methods do a whole hand in
 * one call; an instance instead takes cards through the Card1 to Card6 setters in order and then
 * setHand7, so the first six cards are folded in once and the seventh can vary. Static helpers
 * convert results through further tables and into win text.
 */
namespace com.zalrenix.server.offline.meerkat
{

	using System.Collections.Generic;

public sealed class PartialStageFastEval {
    private const int CLUBS = 0;
    private const int DIAMONDS = 1;
    private const int HEARTS = 2;
    private const int SPADES = 3;
    private const int SUIT_COUNT = 4;
    private const int SUIT_MASK = SUIT_COUNT - 1;
    private const int LOG2_SUIT_COUNT = 2;
    private const int FLUSH_COUNT = 5;
    /// <summary>
    /// Each suit gets a four-bit counter that starts at 3, so the fifth card of a suit lifts it to
    /// 8 and sets that field's top bit. With at most seven cards a field tops out at 10 and never
    /// carries into the next suit.
    /// </summary>
    private const int SUIT_INIT = 3;
    private const int CLUB_FLUSH = (SUIT_INIT + FLUSH_COUNT) << (CLUBS << LOG2_SUIT_COUNT);
    private const int DIAMOND_FLUSH = (SUIT_INIT + FLUSH_COUNT) << (DIAMONDS << LOG2_SUIT_COUNT);
    private const int HEART_FLUSH = (SUIT_INIT + FLUSH_COUNT) << (HEARTS << LOG2_SUIT_COUNT);
    private const int SPADE_FLUSH = (SUIT_INIT + FLUSH_COUNT) << (SPADES << LOG2_SUIT_COUNT);
    /// <summary>
    /// These are bit 3 of each suit field, at 0x0008, 0x0080, 0x0800 and 0x8000; any one of them
    /// set means five or more cards of that suit.
    /// </summary>
    private const int FLUSH_MASK = CLUB_FLUSH | DIAMOND_FLUSH | HEART_FLUSH
            | SPADE_FLUSH;
    /// <summary>
    /// Equals 0x3333, with every suit counter at its starting value of 3.
    /// </summary>
    private const int SUIT_INIT_MASK = (SUIT_INIT << (CLUBS << LOG2_SUIT_COUNT))
            | (SUIT_INIT << (DIAMONDS << LOG2_SUIT_COUNT))
            | (SUIT_INIT << (HEARTS << LOG2_SUIT_COUNT))
            | (SUIT_INIT << (SPADES << LOG2_SUIT_COUNT));
    private const int WIDE_RANK_SHIFT = LOG2_SUIT_COUNT + 2;
    /// <summary>
    /// ~3, which clears an encoded card's suit bits.
    /// </summary>
    private const int RANK_MASK = ~SUIT_MASK;
    private const int ONE_CARD_WIDE_RANK_SHIFT = WIDE_RANK_SHIFT
            - LOG2_SUIT_COUNT;

    // hand types
    public const int NO_PAIR = 0;
    public const int PAIR = 1;
    public const int TWO_PAIR = 2;
    public const int THREE_OF_A_KIND = 3;
    public const int STRAIGHT = 4;
    public const int FLUSH = 5;
    public const int FULL_HOUSE = 6;
    public const int FOUR_OF_A_KIND = 7;
    public const int STRAIGHT_FLUSH = 8;

    // card structure variables
    private int card1, card2, card3, card4, card5, card6;

    // suit status variables
    private int sval1, sval2, sval3, sval4, sval5, sval6, sval7;

    // card rank variables for the five, six, and seven card hand cases
    private int rval123;
    private int rval4;
    private int rval5;
    /// <summary>
    /// Stored already multiplied by 13, so setHand7 can add the seventh rank straight to it.
    /// </summary>
    private int rval6;

    /// <summary>
    /// Five-card tables: fst5123 is indexed by three packed ranks, fst54 and fst55 by the previous
    /// result plus the next rank, and flush5 by a 13-bit rank mask.
    /// </summary>
    private static readonly char[] fst5123;

    private static readonly char[] fst54;

    private static readonly char[] fst55;

    private static readonly char[] flush5;

    /// <summary>
    /// Six-card counterparts; fst66 is indexed by the previous result times 13 plus the sixth rank.
    /// </summary>
    private static readonly char[] fst6123;

    private static readonly char[] fst64;

    private static readonly char[] fst65;

    private static readonly char[] fst66;

    private static readonly char[] flush6;

    /// <summary>
    /// Seven-card counterparts, shared by eval7 and the instance setters.
    /// </summary>
    private static readonly char[] fst7123;

    private static readonly char[] fst74;

    private static readonly char[] fst75;

    private static readonly char[] fst76;

    private static readonly char[] fst77;

    private static readonly char[] flush7;

    /// <summary>
    /// Conversion tables for toBrecher5 and fromBrecher5, with the six- and seven-card pairs below
    /// them.
    /// </summary>
    private static readonly int[] toBrecher5_Renamed;

    private static readonly Dictionary<int, int> fromBrecher5_Renamed;

    private static readonly int[] toBrecher6_Renamed;

    private static readonly Dictionary<int, int> fromBrecher6_Renamed;

    private static readonly int[] toBrecher7_Renamed;

    private static readonly Dictionary<int, int> fromBrecher7_Renamed;

    public int Card1
    {
        set
        {
            card1 = value;
            // Starts a new hand: the suit counters restart from SUIT_INIT_MASK instead of building
            // on any earlier value. Each later setter builds on the one before it, so the setters
            // must run in order from Card1 to Card6.
            sval1 = SUIT_INIT_MASK + (1 << ((value & 3) << LOG2_SUIT_COUNT));
        }
    }

    public int Card2
    {
        set
        {
            card2 = value;
            sval2 = sval1 + (1 << ((value & 3) << LOG2_SUIT_COUNT));
        }
    }

    public int Card3
    {
        set
        {
            card3 = value;
            sval3 = sval2 + (1 << ((value & 3) << LOG2_SUIT_COUNT));
            // can only look up rval123 after all three are known
            long rankIndex = ((card1 & 0xFFFFFFFCL) << 6) + ((card2 >> 2) << 4) + (card3 >> 2);
            // The index packs the three ranks into four-bit slots as rank1*256 + rank2*16 + rank3,
            // because masking card1 with ~3 and shifting it by 6 equals rank1 << 8. Ranks 12, 11
            // and 10 give 3072 + 176 + 10 = 3258.
            rval123 = fst7123[rankIndex];
        }
    }

    public int Card4
    {
        set
        {
            card4 = value;
            // Setting a card again recomputes only its own stage from the stage before it, so
            // every later card must then be set again too.
            sval4 = sval3 + (1 << ((value & 3) << LOG2_SUIT_COUNT));
            // can't do much until 5th card, so just set rval4
            rval4 = fst74[rval123 + (value >> 2)];
        }
    }

    public int Card5
    {
        set
        {
            card5 = value;
            sval5 = sval4 + (1 << ((value & 3) << LOG2_SUIT_COUNT));
            // can't do much until 6th card, so just set rval5
            rval5 = fst75[rval4 + (value >> 2)];
        }
    }

    public int Card6
    {
        set
        {
            card6 = value;
            sval6 = sval5 + (1 << ((value & 3) << LOG2_SUIT_COUNT));
            // can't do much until 7th card, so just set rval6
            rval6 = fst76[rval5 * 13 + (value >> 2)] * 13;
        }
    }

    public int setHand7(int card) {
        // Reads only the six-card state and leaves it unchanged, so once Card1 to Card6 are set
        // this can be called repeatedly with different seventh cards.
        sval7 = sval6 + (1 << ((card & 3) << LOG2_SUIT_COUNT));
        if ((sval7 & FLUSH_MASK) == 0)
            return fst77[rval6 + (card >> 2)];
        else {
            // Flushes aren't common, so we can afford to be inefficient here
            int theSuit;
            // At most one suit can hold five of seven cards, so the order of these tests does not
            // change the result.
            if ((sval7 & SPADE_FLUSH) != 0)
                theSuit = SPADES;
            else if ((sval7 & DIAMOND_FLUSH) != 0)
                theSuit = DIAMONDS;
            else if ((sval7 & CLUB_FLUSH) != 0)
                theSuit = CLUBS;
            else
                theSuit = HEARTS;
            // Builds a 13-bit mask with bit r set for each rank r in the flush suit; ranks 0, 2,
            // 4, 6 and 8 give 341, which then indexes flush7.
            int suitMask = 0;
            if ((card1 & 3) == theSuit)
                suitMask |= 1 << (card1 >> 2);
            if ((card2 & 3) == theSuit)
                suitMask |= 1 << (card2 >> 2);
            if ((card3 & 3) == theSuit)
                suitMask |= 1 << (card3 >> 2);
            if ((card4 & 3) == theSuit)
                suitMask |= 1 << (card4 >> 2);
            if ((card5 & 3) == theSuit)
                suitMask |= 1 << (card5 >> 2);
            if ((card6 & 3) == theSuit)
                suitMask |= 1 << (card6 >> 2);
            if ((card & 3) == theSuit)
                suitMask |= 1 << (card >> 2);
            return flush7[suitMask];
        }
    }

    //
    // STATIC METHODS
    //

    public static int suitOf(int card) {
        return card & 3;
    }

    public static int rankOf(int card) {
        return card >> 2;
    }

    public static int encode(int rank, int suit) {
        // Inverse of rankOf and suitOf: rank 12 with suit 3 encodes to 51. Ranks are expected from
        // 0 to 12, since the tables step by 13 ranks.
        return (rank << 2) | suit;
    }

    public static int eval7(int card1, int card2, int card3, int card4,
            int card5, int card6, int card7) {
        // Suits are counted first, and the rank chain is walked only when there is no flush; eval5
        // and eval6 instead look up the rank value before the flush test.
        int sval7 = SUIT_INIT_MASK + (1 << ((card1 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card2 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card3 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card4 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card5 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card6 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card7 & 3) << LOG2_SUIT_COUNT));
        if ((sval7 & FLUSH_MASK) == 0) {
            long rankIndex = ((card1 & 0xFFFFFFFCL) << 6) + ((card2 >> 2) << 4) + (card3 >> 2);
            int rval = fst7123[rankIndex];
            rval = fst74[rval + (card4 >> 2)];
            rval = fst75[rval + (card5 >> 2)];
            // The fst74 and fst75 results are added to the next rank directly, while the fst76 and
            // fst77 indexes first multiply the previous result by 13.
            rval = fst76[rval * 13 + (card6 >> 2)];
            rval = fst77[rval * 13 + (card7 >> 2)];
            return rval;
        }
        else {
            // Flushes aren't common, so we can afford to be inefficient here
            int theSuit;
            if ((sval7 & SPADE_FLUSH) != 0)
                theSuit = SPADES;
            else if ((sval7 & DIAMOND_FLUSH) != 0)
                theSuit = DIAMONDS;
            else if ((sval7 & CLUB_FLUSH) != 0)
                theSuit = CLUBS;
            else
                theSuit = HEARTS;
            // Builds the same rank mask as setHand7, here over all seven cards.
            int suitMask = 0;
            if ((card1 & 3) == theSuit)
                suitMask |= 1 << (card1 >> 2);
            if ((card2 & 3) == theSuit)
                suitMask |= 1 << (card2 >> 2);
            if ((card3 & 3) == theSuit)
                suitMask |= 1 << (card3 >> 2);
            if ((card4 & 3) == theSuit)
                suitMask |= 1 << (card4 >> 2);
            if ((card5 & 3) == theSuit)
                suitMask |= 1 << (card5 >> 2);
            if ((card6 & 3) == theSuit)
                suitMask |= 1 << (card6 >> 2);
            if ((card7 & 3) == theSuit)
                suitMask |= 1 << (card7 >> 2);
            return flush7[suitMask];
        }
    }

    public static int eval6(int card1, int card2, int card3, int card4,
            int card5, int card6) {
        long rankIndex = ((card1 & 0xFFFFFFFCL) << 6) + ((card2 >> 2) << 4) + (card3 >> 2);
        int rval = fst6123[rankIndex];
        rval = fst64[rval + (card4 >> 2)];
        rval = fst65[rval + (card5 >> 2)];
        rval = fst66[rval * 13 + (card6 >> 2)];
        int sval6 = SUIT_INIT_MASK + (1 << ((card1 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card2 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card3 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card4 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card5 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card6 & 3) << LOG2_SUIT_COUNT));
        // The rank result above is already computed and is discarded when a flush is found.
        if ((sval6 & FLUSH_MASK) == 0)
            return rval;
        else {
            // Flushes aren't common, so we can afford to be inefficient here
            int theSuit;
            if ((sval6 & SPADE_FLUSH) != 0)
                theSuit = SPADES;
            else if ((sval6 & DIAMOND_FLUSH) != 0)
                theSuit = DIAMONDS;
            else if ((sval6 & CLUB_FLUSH) != 0)
                theSuit = CLUBS;
            else
                theSuit = HEARTS;
            int suitMask = 0;
            if ((card1 & 3) == theSuit)
                suitMask |= 1 << (card1 >> 2);
            if ((card2 & 3) == theSuit)
                suitMask |= 1 << (card2 >> 2);
            if ((card3 & 3) == theSuit)
                suitMask |= 1 << (card3 >> 2);
            if ((card4 & 3) == theSuit)
                suitMask |= 1 << (card4 >> 2);
            if ((card5 & 3) == theSuit)
                suitMask |= 1 << (card5 >> 2);
            if ((card6 & 3) == theSuit)
                suitMask |= 1 << (card6 >> 2);
            return flush6[suitMask];
        }
    }

    public static int eval5(int card1, int card2, int card3, int card4,
            int card5) {
        long rankIndex = ((card1 & 0xFFFFFFFCL) << 6) + ((card2 >> 2) << 4) + (card3 >> 2);
        int rval = fst5123[rankIndex];
        rval = fst54[rval + (card4 >> 2)];
        rval = fst55[rval + (card5 >> 2)];
        int sval5 = SUIT_INIT_MASK + (1 << ((card1 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card2 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card3 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card4 & 3) << LOG2_SUIT_COUNT))
                + (1 << ((card5 & 3) << LOG2_SUIT_COUNT));
        if ((sval5 & FLUSH_MASK) == 0)
            return rval;
        else {
            // A five-card flush means all five cards share one suit, so every card's rank goes
            // into the mask without a suit check.
            int suitMask = (1 << (card1 >> 2)) | (1 << (card2 >> 2))
                    | (1 << (card3 >> 2)) | (1 << (card4 >> 2))
                    | (1 << (card5 >> 2));
            return flush5[suitMask];
        }
    }

    public static int toBrecher5(int eqvClass) {
        // Throws IndexOutOfRangeException for a class outside the table.
        return toBrecher5_Renamed[eqvClass];
    }

    public static int toBrecher6(int eqvClass) {
        return toBrecher6_Renamed[eqvClass];
    }

    public static int toBrecher7(int eqvClass) {
        return toBrecher7_Renamed[eqvClass];
    }

    public static int fromBrecher5(int val) {
        // The dictionary indexer throws KeyNotFoundException for a value with no entry, so result
        // is never null here.
        int? result = fromBrecher5_Renamed[val];
		return result.Value;

    }

    public static int fromBrecher6(int val) {
        int? result = fromBrecher6_Renamed[val];
		return result.Value;

    }

    public static int fromBrecher7(int val) {
        int? result = fromBrecher7_Renamed[val];
		return result.Value;
    }

	
    /// <summary>
    /// Indexes 0 and 1 are placeholders, so a card value from 2 to 14, such as kicker returns,
    /// indexes its name directly.
    /// </summary>
    internal static string[] _cardStrings = new string[] { "bad1", "bad2", "Deuce", "Three", "Four", "Five", "Six", "Seven",
        "Eight", "Nine", "Ten", "Jack", "Queen", "King", "Ace" };
	
	
    /// <summary>
    /// Counts down from the strongest hand: 0 is a royal flush and 8 a pair, the reverse of the
    /// hand-type constants. Any other value, whether negative or above 8, gives the high-card text.
    /// </summary>
    public static string getOfflineHandText(int hand) {
        switch (hand) {
        case 0: {
            return "Win By " + "ROYAL FLUSH";
        }

        case 1: {
            return "Win By " + "STRAIGHT FLUSH";
        }

        case 2: {
            return "Win By " + "FOUR OF A KIND";
        }

        case 3: {
            return "Win By " + "FULL HOUSE";
        }

        case 4: {
            return "Win By " + "FLUSH";
        }

        case 5: {
            return "Win By " + "STRAIGHT";
        }

        case 6: {
            return "Win By " + "THREE OF A KIND";
        }

        case 7: {
            return "Win By " + "TWO PAIR";
        }

        case 8: {
            return "Win By " + "PAIR";
        }

        default: {
            return "Win By " + "HIGH CARD";
        }
        }
    }
	
    public static string handString(int brecherValue) {
        System.Text.StringBuilder str = new System.Text.StringBuilder();
        // The hand type sits in the top byte, so 0x05000000 >> 24 is 5, FLUSH. NO_PAIR and any
        // value outside 1 to 8 fall through to the high-card text.
        int eqClass = brecherValue >> 24;

        switch (eqClass) {
        case PAIR: {
            str.Append("win by  pair ");
            break;
        }
        case TWO_PAIR: {
            str.Append("win by two pair ");
            break;
        }
        case THREE_OF_A_KIND: {
            str.Append("win by three of a kind, ");
            break;
        }
        case STRAIGHT: {
            str.Append("win by straight, ");
            break;
        }
        case FLUSH: {
            str.Append("win by a flush");
            break;
        }
        case FULL_HOUSE: {
            str.Append("win by a full house ");
            break;
        }
        case FOUR_OF_A_KIND: {
            str.Append("win by four of a kind ");
            break;
        }
        case STRAIGHT_FLUSH: {
            str.Append("win by a straight flush" );
            break;
        }
        default: {
            str.Append("win by high card" );
            break;
        }
        }
        return str.ToString();
    }

    /// <summary>
    /// Scans from bit 12 down, pairing bit b with the value b + 2, and returns the value of the
    /// pos-th set bit counted from the top; mask 0x1001 with pos 2 returns 2. Returns 0 when fewer
    /// than pos bits are set or when pos is below 1.
    /// </summary>
    private static int kicker(int mask, int pos) {
        // Find the "pos'th" kicker in "mask".
        int cnt = 0, bit = 4096, val = 14;
        while (bit != 0) {
            if ((bit & mask) != 0) {
                cnt++;
                if (cnt == pos)
                    return val;
            }
            val--;
            bit >>= 1;
        }
        return 0;
    }
	
    // Return the plural if "val" is not equal to the (singular) case,
    // Six->Sixes is a "special case".
    private static string plural(int val) {
        // val must be from 0 to 14 to index _cardStrings; the values 2 to 14 that kicker returns
        // land on real names.
        return _cardStrings[val] + (val == 6 ? "es" : "s");
    }
}
}
