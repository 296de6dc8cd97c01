namespace MatchThree
{
    /// <summary>
    /// One hint as the overlay shows it: the cards moved from one slot view's position to another's.
    /// </summary>
    public class SolitaireHintInput
    {

        public UnityEngine.Vector3 FromPosition { get; set; }

        public UnityEngine.Vector3 ToPosition { get; set; }

        public System.Collections.Generic.List<SolitaireCard> Cards { get; set; }
    }
}
