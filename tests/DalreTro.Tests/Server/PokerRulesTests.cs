using com.zalrenix.server.offline;
using com.zalrenix.server.offline.meerkat;
using Xunit;

namespace DalreTro.Tests.Server
{
    // The table's rules without its thread: PokerInfo runs a hand the way Dealer drives it.
    public class PokerRulesTests
    {
        static Hand Cards(string cards)
        {
            Hand hand = new Hand();
            foreach (string card in cards.Split(' '))
                hand.addCard(new Card(card));
            return hand;
        }

        // Seat 0 is the button, 1 the small blind (50), 2 the big blind (100); everyone goes all in
        // preflop in turn (as Dealer, while any is to act) and the board is dealt out.
        static PokerPlayer[] AllInHand(double[] stacks, string[] holeCards, string board)
        {
            PokerInfo gi = new PokerInfo(null);
            gi.NumSeats = stacks.Length;
            gi.setBlinds(50, 100);
            gi.Limit = PokerInfo.NO_LIMIT;
            PokerPlayer[] players = new PokerPlayer[stacks.Length];
            for (int i = 0; i < stacks.Length; i++)
            {
                players[i] = new PokerPlayer(null, null);
                players[i].NickName = "bot" + i;
                players[i].Money = stacks[i];
                players[i].InGame = true;
                gi.setPlayer(i, players[i]);
            }
            gi.newHand(0, 1, 2);
            gi.update(Action.smallBlindAction(50), 1);
            gi.update(Action.bigBlindAction(100), 2);
            for (int i = 0; i < stacks.Length; i++)
            {
                Hand hole = Cards(holeCards[i]);
                players[i].holeCards(hole.FirstCard, hole.SecondCard, i);
            }
            for (int i = 0; i < stacks.Length && gi.NumToAct > 0; i++)
                gi.update(gi.getAllInAction(gi.CurrentPlayerSeat), gi.CurrentPlayerSeat);
            gi.nextStage(Cards(board.Substring(0, 8)));
            gi.nextStage(Cards(board.Substring(9, 2)));
            gi.nextStage(Cards(board.Substring(12, 2)));
            gi.payout();
            return players;
        }

        [Fact]
        public void ShortAllInWinsOnlyTheMainPotAndTheSidePotGoesToTheNextBestHand()
        {
            PokerPlayer[] p = AllInHand(new double[] { 300, 1000, 1000 },
                new[] { "As Ah", "Ks Kh", "Qs Qh" }, "2c 7d 9s Jc 3h");

            Assert.Equal(900, p[0].BankRoll);
            Assert.Equal(1400, p[1].BankRoll);
            Assert.Equal(0, p[2].BankRoll);
            Assert.True(p[0].IsGameWinner && p[1].IsGameWinner && !p[2].IsGameWinner);
        }

        // Seat 3 goes all in first with the most; each shorter all-in splits the side pot it lands
        // in, the last one while seat 3 has chips in the pot above: each pot takes only what each
        // player put in at its level.
        [Fact]
        public void AllInsAtThreeLevelsSplitTheSidePotByWhatEachPlayerPutIn()
        {
            PokerPlayer[] p = AllInHand(new double[] { 300, 800, 600, 1000 },
                new[] { "Js Jh", "Ks Kh", "As Ah", "Qs Qh" }, "2c 7d 9s 4c 3h");

            Assert.Equal(0, p[0].BankRoll);
            Assert.Equal(400, p[1].BankRoll);
            Assert.Equal(2100, p[2].BankRoll);
            Assert.Equal(200, p[3].BankRoll);
        }

        // Seat 1 has less than the small blind: it posts all it has, and the pot holds no more.
        [Fact]
        public void AShortSmallBlindPutsInThePotOnlyWhatItPays()
        {
            PokerPlayer[] p = AllInHand(new double[] { 1000, 30, 1000 },
                new[] { "Ks Kh", "As Ah", "Qs Qh" }, "2c 7d 9s Jc 3h");

            Assert.Equal(90, p[1].BankRoll);
            Assert.Equal(2030, p[0].BankRoll + p[1].BankRoll + p[2].BankRoll);
        }

        [Fact]
        public void EqualBestHandsSplitThePot()
        {
            PokerPlayer[] p = AllInHand(new double[] { 1000, 1000, 1000 },
                new[] { "As Kd", "Ac Kh", "4s 5h" }, "2c 7d 9s Jc 3h");

            Assert.Equal(1500, p[0].BankRoll);
            Assert.Equal(1500, p[1].BankRoll);
            Assert.Equal(0, p[2].BankRoll);
        }

        [Fact]
        public void HandValuesRiseWithTheRankOfTheHand()
        {
            string[] weakestFirst = {
                "Kd Qc 9s 7h 5d 3c 2h",     // high card
                "Ad Kc Js 9h 7d 4c 2h",     // higher high card
                "Ad Ac 9s 7h 5d 3c 2h",     // pair
                "Ad Ac Ks 7h 5d 3c 2h",     // pair, better kicker
                "Kd Kc Qs Qh 5d 3c 2h",     // two pair
                "Ad Ac 2s 2h 5d 3c 9h",     // higher two pair
                "7d 7c 7s Kh 5d 3c 2h",     // three of a kind
                "Ad 2c 3s 4h 5d 9c Kh",     // straight, ace low
                "6d 2c 3s 4h 5d 9c Kh",     // higher straight
                "Kh 9h 7h 4h 2h 3c 5d",     // flush
                "3d 3c 3s Ah Ad 9c Kh",     // full house
                "4d 4c 4s 2h 2d 9c Kh",     // higher full house
                "9d 9c 9s 9h 2d 3c Kh",     // four of a kind
                "9h 8h 7h 6h 5h 9c Kd",     // straight flush
                "Ah Kh Qh Jh Th 9c 9d",     // royal flush
            };
            for (int i = 1; i < weakestFirst.Length; i++)
                Assert.True(PokerPlayer.rankCards(Cards(weakestFirst[i - 1])) < PokerPlayer.rankCards(Cards(weakestFirst[i])), weakestFirst[i]);
        }
    }
}
