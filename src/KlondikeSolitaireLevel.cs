namespace MatchThree
{
    using System.Collections.Generic;
    using System.Linq;


    /// <summary>
    /// A Klondike deal: 28 cards row by row, row r over columns r to 6, the last card of each column
    /// face up and the rest face down; the remaining cards are the deck.
    /// </summary>
    public class KlondikeSolitaireLevel
    {

        public List<SolitaireCard> Cards = new List<SolitaireCard>();

        /// <summary>
        /// Deals the cards and replays the moves in order.
        /// </summary>
        public KlondikeSolitaireBoard GetBoardAtMoves(IEnumerable<SolitaireMove> moves)
        {
            var board = new KlondikeSolitaireBoard();
            var i = 0;
            for (var r = 0; r < KlondikeSolitaireBoard.Columns; r++)
            {
                for (var c = r; c < KlondikeSolitaireBoard.Columns; c++)
                {
                    board.Cascades[c].Add(this.Cards[i++]);
                }
                board.FaceDown[r] = r;
            }
            board.Deck.AddRange(this.Cards.Skip(i));
            foreach (var move in moves)
            {
                board.Apply(move);
            }
            return board;
        }

        /// <summary>
        /// The cards that move takes from the board at moves.
        /// </summary>
        public List<SolitaireCard> GetHintCards(IEnumerable<SolitaireMove> moves, SolitaireMove move)
        {
            return this.GetBoardAtMoves(moves).Take(move);
        }
    }
}
