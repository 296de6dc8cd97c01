/*
 * Checks the Klondike board: replaying moves including draws, face-down counts, hint positions,
 * drawing through the board's command, and which moves the hints allow.
 */
namespace MatchThree.Tests
{
    using System;
    using System.Linq;
    using Xunit;
    using static MatchThree.SolitairePlace;

    public class KlondikeTests
    {
        private static readonly SolitaireMove DeckToDraw = new SolitaireMove(Deck, 0, Draw, 0);

        private static KlondikeSolitaireBoardViewModel NewBoard(params SolitaireMove[] moves)
        {
            var board = new KlondikeSolitaireBoardViewModel(Cards.Aggregator);
            // The deck ordered by suit deals AH | 2H 8H | 3H 9H AD | 4H TH 2D 6D | 5H JH 3D 7D TD |
            // 6H QH 4D 8D JD KD | 7H KH 5D 9D QD AC 2C, and leaves 3C to KC, AS to KS in the deck.
            board.LevelDescriptor = new KlondikeSolitaireLevel() { Cards = Enumerable.Range(0, 52).Select(x => new SolitaireCard() { Suit = x / 13, Rank = x % 13 + 1 }).ToList() };
            board.Moves.AddRange(moves);
            // Eight rows per column leave row 7 of column 6 free for a card placed on its seventh
            // card.
            Cards.AddSlots(board, 7, 8, board.DrawSlots, board.Foundations);
            return board;
        }

        [Fact]
        public void CurrentBoardReplaysMovesAndTurnsUpALastFaceDownCard()
        {
            // AH goes up, 8H (index 8, row 1 of column 1 with seven columns) goes into the emptied
            // column 0, then one draw.
            var board = NewBoard(
                new SolitaireMove(Cascade, 0, Foundation, 0),
                new SolitaireMove(Cascade, 8, Cascade, 0),
                DeckToDraw);
            var current = board.CurrentBoard();
            Assert.Equal("AH 8H 2H 3C 4C 5C", Cards.Text(current.Foundations[0].Concat(current.Cascades[0]).Concat(current.Cascades[1]).Concat(current.Draw)));
            // Column 1 goes from one face-down card to none once 2H is its last card; the other
            // columns keep their starting counts.
            Assert.Equal(new[] { 0, 0, 2, 3, 4, 5, 6 }, current.FaceDown);
            // 52 cards less 28 dealt leaves 24, less the three drawn gives 21.
            Assert.Equal(21, current.Deck.Count);
            board.LevelDescriptor = new FreeCellSolitaireLevel();
            Assert.Null(board.CurrentBoard());
        }

        [Fact]
        public void GetHintInputGivesSlotPositionsAndCardsInOrder()
        {
            // Both aces may go onto 2C at the foot of column 6 (row 7, y -8) or to a foundation,
            // AH to foundation 0 at x 4 and AD to foundation 1 at x 5.
            Assert.Equal("AH@0,-1>6,-8 AD@2,-3>6,-8 AH@0,-1>4,0 AD@2,-3>5,0", Cards.Text(NewBoard().GetHintInput()));
        }

        [Fact]
        public void DrawCommandRecordedAsAMoveChangesTheDrawPileAndHints()
        {
            var board = NewBoard();
            // The subscriber, not the command, records the move; the cast relies on Signal
            // stamping the board as Sender.
            board.Klondike_DrawCard.Subscribe(command => ((KlondikeSolitaireBoardViewModel)command.Sender).Moves.Add(DeckToDraw));
            board.ExecuteKlondike_DrawCard();
            Assert.Equal("3C 4C 5C", Cards.Text(board.CurrentBoard().Draw));
            // The top drawn card 5C sits in draw slot 2 and may go onto 6D, row 4 of column 3.
            Assert.Contains("5C@2,0>3,-5", Cards.Text(board.GetHintInput()));
        }

        [Fact]
        public void OnlyAKingGoesToAnEmptyCascadeAndOnlyFaceUpCardsMove()
        {
            var board = new KlondikeSolitaireBoard();
            Cards.Fill(board.Cascades, "", "5S KH", "QS", "KC", "5C", "4H 6C", "3H");
            Cards.Fill(board.Foundations, "AH");
            // 5S and 4H are face down, so 4H is not offered onto 5C.
            board.FaceDown[1] = board.FaceDown[5] = 1;
            board.Draw.AddRange(Cards.Parse("KS 2H"));
            var hints = new KlondikeSolitaireHints(board, 10);
            // KH (index 8) may go to the empty column 0 and QS onto KH; KC, alone in column 3, is
            // not listed.
            Assert.Equal("Cascade8-Cascade0 Cascade2-Cascade15", Cards.Text(hints.CascadeToCascadeMoves));
            // KS could fill the empty column but lies under 2H, so no draw move is listed.
            Assert.Empty(hints.DrawToCascadeMoves);
            // Draw index 1 is the top card 2H, going onto AH.
            Assert.Equal("Draw1-Foundation0", Cards.Text(hints.ToFoundationMoves));
            Assert.Single(new KlondikeSolitaireHints(board, 1).CascadeToCascadeMoves);
        }

        [Fact]
        public void DrawTurnsUpToThreeCardsAndTurnsAnEmptyDeckBack()
        {
            var board = new KlondikeSolitaireBoard();
            board.Deck.AddRange(Cards.Parse("AS 2S 3S 4S"));
            var seen = "";
            for (var i = 0; i < 3; i++)
            {
                board.Apply(DeckToDraw);
                seen += Cards.Text(board.Draw) + "|" + Cards.Text(board.Deck) + "/";
            }
            // The first draw takes three cards from the front of the deck, the second takes the
            // one left, and the third, with the deck empty, turns the whole draw pile back into
            // the deck in the same order.
            Assert.Equal("AS 2S 3S|4S/AS 2S 3S 4S|/|AS 2S 3S 4S/", seen);
        }
    }
}
