/*
 * Wraps a card's Active flag in an observable property that Bind creates. Write and Read carry it
 * under the key "Active" on every stream, shallow or deep, and FillProperties registers it.
 */
namespace MatchThree
{
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;


    /// <summary>
    /// One card on the board; Active is true while the player has it selected.
    /// </summary>
    public class SolitaireCardViewModel : uFrame.MVVM.ViewModel
    {

        /// <summary>
        /// This is null before Bind, so Active throws a NullReferenceException if it is used
        /// earlier.
        /// </summary>
        private uFrame.MVVM.P<bool> _ActiveProperty;

        public SolitaireCardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<bool> ActiveProperty
        {
            get
            {
                return this._ActiveProperty;
            }
            set
            {
                this._ActiveProperty = value;
            }
        }

        public virtual bool Active
        {
            get
            {
                return this.ActiveProperty.Value;
            }
            set
            {
                this.ActiveProperty.Value = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
        }

        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Unlike the board's collections, this is read on every stream, so a shallow read
            // still restores whether the card is selected.
            this.Active = stream.DeserializeBool("Active");
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            stream.SerializeBool("Active", this.Active);
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
        }
    }
}
