// Stand-in for the uFrame framework's kernel, which runs inside Unity and is not served by any
// registry: only the aggregator type the view models are created with.
namespace uFrame.Kernel
{
    /// <summary>
    /// The event aggregator every view model is created with.
    /// </summary>
    public interface IEventAggregator
    {
    }

    /// <summary>
    /// The aggregator a host creates and hands to its view models.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
    }
}
