namespace MatchThree
{
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// The legal Klondike moves of a board, each list at most maxHints long. Cascades are searched
    /// left to right and each from its deepest face-up card; a king already at the head of its
    /// cascade is not offered to an empty one, since that changes nothing.
    /// </summary>
    public class KlondikeSolitaireHints
    {

        public List<SolitaireMove> CascadeToCascadeMoves = new List<SolitaireMove>();

        public List<SolitaireMove> DrawToCascadeMoves = new List<SolitaireMove>();

        public List<SolitaireMove> ToFoundationMoves = new List<SolitaireMove>();

        public KlondikeSolitaireHints(KlondikeSolitaireBoard board, int maxHints)
        {
            var columns = KlondikeSolitaireBoard.Columns;
            // The draw pile's top card is searched after the cascades, as one more source.
            for (var c = 0; c <= columns; c++)
            {
                var cascade = c < columns ? board.Cascades[c] : board.Draw;
                var place = c < columns ? SolitairePlace.Cascade : SolitairePlace.Draw;
                var moves = c < columns ? this.CascadeToCascadeMoves : this.DrawToCascadeMoves;
                for (var r = c < columns ? board.FaceDown[c] : cascade.Count - 1; r >= 0 && r < cascade.Count; r++)
                {
                    for (var t = 0; t < columns; t++)
                    {
                        var target = board.Cascades[t];
                        // Only a king goes to an empty cascade.
                        var fits = target.Count == 0 ? cascade[r].Rank == 13 && (r > 0 || place == SolitairePlace.Draw) : cascade[r].CanGoOn(target[target.Count - 1]);
                        if (t != c && fits)
                        {
                            moves.Add(new SolitaireMove(place, place == SolitairePlace.Draw ? r : r * columns + c, SolitairePlace.Cascade, target.Count * columns + t));
                        }
                    }
                }
                var last = cascade.LastOrDefault();
                if (last != null && board.Foundations[last.Suit].Count + 1 == last.Rank)
                {
                    this.ToFoundationMoves.Add(new SolitaireMove(place, place == SolitairePlace.Draw ? cascade.Count - 1 : (cascade.Count - 1) * columns + c, SolitairePlace.Foundation, last.Suit));
                }
            }
            this.CascadeToCascadeMoves = this.CascadeToCascadeMoves.Take(maxHints).ToList();
            this.DrawToCascadeMoves = this.DrawToCascadeMoves.Take(maxHints).ToList();
            this.ToFoundationMoves = this.ToFoundationMoves.Take(maxHints).ToList();
        }
    }
}
