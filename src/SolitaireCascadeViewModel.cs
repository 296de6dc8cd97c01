/*
 * Concrete cascade view model that only forwards its event aggregator to the base.
 */
namespace MatchThree
{
    public class SolitaireCascadeViewModel : SolitaireCascadeViewModelBase
    {
        
        public SolitaireCascadeViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
    }
}
