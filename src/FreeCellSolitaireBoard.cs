namespace MatchThree
{
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// A FreeCell position: 8 cascades (last card on top), 4 free cells of at most one card, and 4
    /// foundations numbered by suit.
    /// </summary>
    public class FreeCellSolitaireBoard
    {

        public const int Columns = 8;

        public List<List<SolitaireCard>> Cascades = Enumerable.Range(0, Columns).Select(x => new List<SolitaireCard>()).ToList();

        public List<List<SolitaireCard>> FreeCells = Enumerable.Range(0, 4).Select(x => new List<SolitaireCard>()).ToList();

        public List<List<SolitaireCard>> Foundations = Enumerable.Range(0, 4).Select(x => new List<SolitaireCard>()).ToList();

        /// <summary>
        /// Moves the cards as the move names them, with no rule check.
        /// </summary>
        public void Apply(SolitaireMove move)
        {
            this.GetPile(move.ToPlace, move.ToIndex).AddRange(this.Take(move));
        }

        /// <summary>
        /// Removes and returns the cards the move takes.
        /// </summary>
        public List<SolitaireCard> Take(SolitaireMove move)
        {
            return move.TakeFrom(this.GetPile(move.FromPlace, move.FromIndex), Columns);
        }

        private List<SolitaireCard> GetPile(SolitairePlace place, int index)
        {
            if ((place == SolitairePlace.Cascade))
            {
                return this.Cascades[index % Columns];
            }
            return place == SolitairePlace.FreeCell ? this.FreeCells[index] : this.Foundations[index];
        }
    }
}
