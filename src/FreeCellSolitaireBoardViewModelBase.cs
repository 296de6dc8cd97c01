/*
 * Extends the shared board with a FreeCells slot collection, which Bind creates after the base
 * collections. A deep Write stores it under "FreeCells", and a deep Read replaces its contents
 * from that key. FillProperties registers it with the same flags the base gives its slot
 * collections.
 */
namespace MatchThree
{
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;


    /// <summary>
    /// Board base that adds the four free cells to the shared solitaire board.
    /// </summary>
    public class FreeCellSolitaireBoardViewModelBase : SolitaireBoardViewModel
    {

        private uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> _FreeCells;

        public FreeCellSolitaireBoardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> FreeCells
        {
            get
            {
                return this._FreeCells;
            }
            set
            {
                this._FreeCells = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // This replaces any collection set through FreeCells before Bind, so slots must be
            // added after Bind runs.
            this._FreeCells = new uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>(this, "FreeCells");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                // The collection is cleared first so a deep read replaces the slots instead of
                // appending to them. A shallow read leaves them as they are.
                this.FreeCells.Clear();
                this.FreeCells.AddRange(stream.DeserializeObjectArray<SolitaireSlotViewModel>("FreeCells"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("FreeCells", this.FreeCells);
            }
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._FreeCells, true, true, false, false));
        }
    }
}
