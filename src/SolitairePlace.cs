namespace MatchThree
{
    /// <summary>
    /// Where on the board a move takes cards from or puts them. Deck is Klondike's face-down pile.
    /// </summary>
    public enum SolitairePlace
    {

        Cascade,

        FreeCell,

        Foundation,

        Draw,

        Deck,
    }
}
