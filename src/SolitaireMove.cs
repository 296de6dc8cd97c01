namespace MatchThree
{
    /// <summary>
    /// One move, with indexes as GetSlotVM reads them. A cascade index is row * columns + column: a
    /// move from a cascade takes the card at that row with every card below it, a move to a cascade
    /// names the row the first card lands on. A free cell or foundation index is its number.
    /// </summary>
    public class SolitaireMove
    {

        public SolitaireMove(SolitairePlace fromPlace, int fromIndex, SolitairePlace toPlace, int toIndex)
        {
            this.FromPlace = fromPlace;
            this.FromIndex = fromIndex;
            this.ToPlace = toPlace;
            this.ToIndex = toIndex;
        }

        public SolitairePlace FromPlace { get; set; }

        public int FromIndex { get; set; }

        public SolitairePlace ToPlace { get; set; }

        public int ToIndex { get; set; }

        /// <summary>
        /// Removes and returns the cards this move takes from its source pile: from a cascade the
        /// named card and every card below it, elsewhere the top card.
        /// </summary>
        public System.Collections.Generic.List<SolitaireCard> TakeFrom(System.Collections.Generic.List<SolitaireCard> pile, int columns)
        {
            var start = this.FromPlace == SolitairePlace.Cascade ? this.FromIndex / columns : pile.Count - 1;
            var cards = pile.GetRange(start, pile.Count - start);
            pile.RemoveRange(start, cards.Count);
            return cards;
        }
    }
}
