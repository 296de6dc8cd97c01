/*
 * Concrete hint view model; it only passes its aggregator to the base.
 */
namespace MatchThree
{
    public class SolitaireHintViewModel : SolitaireHintViewModelBase
    {
        
        public SolitaireHintViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
