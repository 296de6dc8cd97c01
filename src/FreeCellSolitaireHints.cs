namespace MatchThree
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The legal FreeCell moves of a board, each list at most maxHints long. Cascades are searched
    /// left to right and each run from its deepest card; a whole cascade is not offered to an empty
    /// one, since that changes nothing.
    /// </summary>
    public class FreeCellSolitaireHints
    {

        public List<SolitaireMove> CascadeToCascadeMoves = new List<SolitaireMove>();

        public List<SolitaireMove> FreeCellToCascadeMoves = new List<SolitaireMove>();

        public List<SolitaireMove> ToFoundationMoves = new List<SolitaireMove>();

        public FreeCellSolitaireHints(FreeCellSolitaireBoard board, int maxHints)
        {
            var columns = FreeCellSolitaireBoard.Columns;
            var emptyFreeCells = board.FreeCells.Count(x => x.Count == 0);
            // The free cells are searched after the cascades, as more sources of one card each.
            for (var c = 0; c < columns + board.FreeCells.Count; c++)
            {
                var cascade = c < columns ? board.Cascades[c] : board.FreeCells[c - columns];
                var place = c < columns ? SolitairePlace.Cascade : SolitairePlace.FreeCell;
                var moves = c < columns ? this.CascadeToCascadeMoves : this.FreeCellToCascadeMoves;
                // The run at the foot of the cascade: each card lies on the one above it.
                var start = cascade.Count - 1;
                while (start > 0 && cascade[start].CanGoOn(cascade[start - 1]))
                {
                    start--;
                }
                for (var r = System.Math.Max(start, 0); r < cascade.Count; r++)
                {
                    for (var t = 0; t < columns; t++)
                    {
                        var target = board.Cascades[t];
                        var emptyCascades = board.Cascades.Count(x => x.Count == 0 && x != target);
                        var fits = target.Count == 0 ? r > 0 || place == SolitairePlace.FreeCell : cascade[r].CanGoOn(target[target.Count - 1]);
                        if (t != c && fits && cascade.Count - r <= (emptyFreeCells + 1) << emptyCascades)
                        {
                            moves.Add(new SolitaireMove(place, place == SolitairePlace.FreeCell ? c - columns : r * columns + c, SolitairePlace.Cascade, target.Count * columns + t));
                        }
                    }
                }
                var last = cascade.LastOrDefault();
                if (last != null && board.Foundations[last.Suit].Count + 1 == last.Rank)
                {
                    this.ToFoundationMoves.Add(new SolitaireMove(place, place == SolitairePlace.FreeCell ? c - columns : (cascade.Count - 1) * columns + c, SolitairePlace.Foundation, last.Suit));
                }
            }
            this.CascadeToCascadeMoves = this.CascadeToCascadeMoves.Take(maxHints).ToList();
            this.FreeCellToCascadeMoves = this.FreeCellToCascadeMoves.Take(maxHints).ToList();
            this.ToFoundationMoves = this.ToFoundationMoves.Take(maxHints).ToList();
        }
    }
}
