namespace MatchThree
{
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// A Klondike position: 7 cascades with how many cards of each lie face down, the deck (drawn
    /// from the front), the draw pile and 4 foundations. The last card of a pile is its top.
    /// </summary>
    public class KlondikeSolitaireBoard
    {

        public const int Columns = 7;

        public List<List<SolitaireCard>> Cascades = Enumerable.Range(0, Columns).Select(x => new List<SolitaireCard>()).ToList();

        public int[] FaceDown = new int[Columns];

        public List<SolitaireCard> Deck = new List<SolitaireCard>();

        public List<SolitaireCard> Draw = new List<SolitaireCard>();

        public List<List<SolitaireCard>> Foundations = Enumerable.Range(0, 4).Select(x => new List<SolitaireCard>()).ToList();

        /// <summary>
        /// Moves the cards with no rule check. Deck to Draw turns up to three cards onto the draw
        /// pile, or turns the draw pile back into an empty deck.
        /// </summary>
        public void Apply(SolitaireMove move)
        {
            if ((move.FromPlace == SolitairePlace.Deck))
            {
                if (this.Deck.Count == 0)
                {
                    this.Deck.AddRange(this.Draw);
                    this.Draw.Clear();
                    return;
                }
                var count = System.Math.Min(3, this.Deck.Count);
                this.Draw.AddRange(this.Deck.GetRange(0, count));
                this.Deck.RemoveRange(0, count);
                return;
            }
            this.GetPile(move.ToPlace, move.ToIndex).AddRange(this.Take(move));
        }

        /// <summary>
        /// Removes and returns the cards the move takes, turning up a cascade's last card if only
        /// face-down cards are left.
        /// </summary>
        public List<SolitaireCard> Take(SolitaireMove move)
        {
            var pile = this.GetPile(move.FromPlace, move.FromIndex);
            var cards = move.TakeFrom(pile, Columns);
            if (move.FromPlace == SolitairePlace.Cascade && this.FaceDown[move.FromIndex % Columns] >= pile.Count)
            {
                this.FaceDown[move.FromIndex % Columns] = System.Math.Max(pile.Count - 1, 0);
            }
            return cards;
        }

        private List<SolitaireCard> GetPile(SolitairePlace place, int index)
        {
            if ((place == SolitairePlace.Cascade))
            {
                return this.Cascades[index % Columns];
            }
            if ((place == SolitairePlace.Foundation))
            {
                return this.Foundations[index];
            }
            return place == SolitairePlace.Draw ? this.Draw : this.Deck;
        }
    }
}
