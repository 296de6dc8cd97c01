namespace MatchThree
{
    using System.Collections.Generic;


    /// <summary>
    /// A FreeCell deal: the cards go one per column round the 8 columns, so card i lands at cascade
    /// index i.
    /// </summary>
    public class FreeCellSolitaireLevel
    {

        public List<SolitaireCard> Cards = new List<SolitaireCard>();

        /// <summary>
        /// Deals the cards and replays the moves in order.
        /// </summary>
        public FreeCellSolitaireBoard GetBoardAtMoves(IEnumerable<SolitaireMove> moves)
        {
            var board = new FreeCellSolitaireBoard();
            for (var i = 0; i < this.Cards.Count; i++)
            {
                board.Cascades[i % FreeCellSolitaireBoard.Columns].Add(this.Cards[i]);
            }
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
