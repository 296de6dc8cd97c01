namespace MatchThree
{
    /// <summary>
    /// A playing card. Suit 0 hearts, 1 diamonds (red), 2 clubs, 3 spades (black); it also numbers
    /// the card's foundation. Rank 1 is the ace, 13 the king.
    /// </summary>
    public class SolitaireCard
    {

        public int Suit { get; set; }

        public int Rank { get; set; }

        /// <summary>
        /// True when this card may lie on the other: one rank lower and of the other colour.
        /// </summary>
        public bool CanGoOn(SolitaireCard other)
        {
            return this.Rank + 1 == other.Rank && this.Suit < 2 != other.Suit < 2;
        }

        /// <summary>
        /// Rank then suit letter, such as "TS" for the ten of spades.
        /// </summary>
        public override string ToString()
        {
            return "A23456789TJQK"[this.Rank - 1].ToString() + "HDCS"[this.Suit];
        }
    }
}
