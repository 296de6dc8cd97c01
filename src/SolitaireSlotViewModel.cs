namespace MatchThree
{
    /// <summary>
    /// One place a card can lie on the board; View is the scene object that shows it.
    /// </summary>
    public class SolitaireSlotViewModel : uFrame.MVVM.ViewModel
    {

        public SolitaireSlotViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual UnityEngine.MonoBehaviour View { get; set; }
    }
}
