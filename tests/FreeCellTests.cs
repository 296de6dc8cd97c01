/*
 * Checks the FreeCell board: replaying recorded moves, turning hints into slot positions, and
 * which cascade, free-cell and foundation moves the hints list, and how many.
 */
namespace MatchThree.Tests
{
    using System.Linq;
    using Xunit;
    using static MatchThree.SolitairePlace;

    public class FreeCellTests
    {
        private static FreeCellSolitaireBoardViewModel NewBoard(params SolitaireMove[] moves)
        {
            var board = new FreeCellSolitaireBoardViewModel(Cards.Aggregator);
            // Dealt round the 8 columns: 5S AH | 4H 3S | KC 7C | QD 6C | 2C 5C | 3C 4C | 8D JH | 9D 2H
            board.LevelDescriptor = new FreeCellSolitaireLevel() { Cards = Cards.Parse("5S 4H KC QD 2C 3C 8D 9D AH 3S 7C 6C 5C 4C JH 2H") };
            // Cascade indexes count row by row across the eight columns, so 8 is column 0 row 1
            // (AH) and 16 is column 0 row 2.
            board.Moves.AddRange(moves);
            // Three rows per column give hint targets such as row 2 of column 4 a slot.
            Cards.AddSlots(board, 8, 3, board.FreeCells, board.Foundations);
            return board;
        }

        [Fact]
        public void GetCurrentBoardReplaysMovesOfEachKind()
        {
            // AH goes up, 3S to free cell 2, 4H onto 5S, 3S back onto 4H, then the 4H 3S run from
            // column 0 into the emptied column 1.
            var board = NewBoard(
                new SolitaireMove(Cascade, 8, Foundation, 0),
                new SolitaireMove(Cascade, 9, FreeCell, 2),
                new SolitaireMove(Cascade, 1, Cascade, 8),
                new SolitaireMove(FreeCell, 2, Cascade, 16),
                new SolitaireMove(Cascade, 8, Cascade, 1));
            var current = board.GetCurrentBoard();
            Assert.Equal(new[] { "5S", "4H 3S", "KC 7C" }, current.Cascades.Take(3).Select(x => Cards.Text(x)));
            Assert.Equal("AH", Cards.Text(current.Foundations[0]));
            Assert.All(current.FreeCells, x => Assert.Empty(x));
            // A Klondike level makes GetCurrentBoard return null.
            board.LevelDescriptor = new KlondikeSolitaireLevel();
            Assert.Null(board.GetCurrentBoard());
        }

        [Fact]
        public void GetHintInputGivesSlotPositionsAndCardsInOrder()
        {
            var board = NewBoard(new SolitaireMove(Cascade, 9, FreeCell, 0));
            // After 3S goes to free cell 0: 4H onto 5C in column 4, 3S from free cell 0 onto 4H,
            // and AH to foundation 0 at x 4; cascade moves come first, then free-cell moves, then
            // foundation moves.
            Assert.Equal("4H@1,-1>4,-3 3S@0,0>1,-2 AH@0,-2>4,0", Cards.Text(board.GetHintInput()));
        }

        [Fact]
        public void MovesFollowColourRankAndSuitAndListsAreCapped()
        {
            var board = new FreeCellSolitaireBoard();
            Cards.Fill(board.Cascades, "6S", "5H", "6D", "7C", "2S", "3S", "AH", "KH");
            Cards.Fill(board.Foundations, "", "", "", "AS");
            Cards.Fill(board.FreeCells, "2H");
            var hints = new FreeCellSolitaireHints(board, 3);
            // Only red on black one rank lower counts: 5H on 6S, 6D on 7C, AH on 2S; 2H from the
            // free cell goes on 3S, and AH is listed only for foundation 0 though foundations 1
            // and 2 are empty too.
            Assert.Equal("Cascade1-Cascade8 Cascade2-Cascade11 Cascade6-Cascade12", Cards.Text(hints.CascadeToCascadeMoves));
            Assert.Equal("FreeCell0-Cascade13", Cards.Text(hints.FreeCellToCascadeMoves));
            Assert.Equal("Cascade4-Foundation3 Cascade6-Foundation0", Cards.Text(hints.ToFoundationMoves));
            // The second argument caps each list, so a cap of 2 keeps two of the three moves.
            Assert.Equal(2, new FreeCellSolitaireHints(board, 2).CascadeToCascadeMoves.Count);
        }

        [Fact]
        public void RunLengthCountsEmptyFreeCellsAndEmptyCascadesOtherThanTheTarget()
        {
            var board = new FreeCellSolitaireBoard();
            Cards.Fill(board.Cascades, "9S 8H 7S 6H", "TD", "", "KH", "KH", "KH", "KH", "KH");
            Cards.Fill(board.FreeCells, "KC", "KC", "KC");
            var hints = new FreeCellSolitaireHints(board, 10);
            // With one free cell and column 2 empty, the whole four-card run may go onto TD; onto
            // column 2 itself only the runs 7S 6H and 6H are listed, as the target does not count.
            Assert.Equal("Cascade0-Cascade9 Cascade16-Cascade2 Cascade24-Cascade2", Cards.Text(hints.CascadeToCascadeMoves));
        }
    }
}
