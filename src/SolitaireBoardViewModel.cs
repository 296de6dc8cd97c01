/*
 * Holds the state both solitaire board view models share: an observable level descriptor and four
 * observable collections, all created in Bind. A deep Write stores Cards, Foundations and Cascades
 * by name as arrays of nested view models, and a deep Read clears and refills them from those
 * names. LevelDescriptor and Moves are not written to the stream here. FillProperties lists all
 * five after the base class's own entries.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;


    /// <summary>
    /// Board shared by FreeCell and Klondike: the level it deals, the moves made so far, the cards,
    /// the foundations and the cascades.
    /// </summary>
    public class SolitaireBoardViewModel : uFrame.MVVM.ViewModel
    {

        /// <summary>
        /// This is null until Bind runs, so LevelDescriptor throws a NullReferenceException if it
        /// is read or set before then.
        /// </summary>
        private uFrame.MVVM.P<object> _LevelDescriptorProperty;

        /// <summary>
        /// Holds moves in the order they were made. The level classes' GetBoardAtMoves replays such
        /// a sequence over the deal to rebuild a position.
        /// </summary>
        private uFrame.MVVM.ModelCollection<SolitaireMove> _Moves;

        private uFrame.MVVM.ModelCollection<SolitaireCardViewModel> _Cards;

        private uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> _Foundations;

        private uFrame.MVVM.ModelCollection<SolitaireCascadeViewModel> _Cascades;

        public SolitaireBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }

        public virtual uFrame.MVVM.P<object> LevelDescriptorProperty
        {
            get
            {
                return this._LevelDescriptorProperty;
            }
            set
            {
                this._LevelDescriptorProperty = value;
            }
        }

        /// <summary>
        /// A FreeCellSolitaireLevel or a KlondikeSolitaireLevel.
        /// </summary>
        public virtual object LevelDescriptor
        {
            get
            {
                return this.LevelDescriptorProperty.Value;
            }
            set
            {
                this.LevelDescriptorProperty.Value = value;
            }
        }

        public virtual uFrame.MVVM.ModelCollection<SolitaireMove> Moves
        {
            get
            {
                return this._Moves;
            }
            set
            {
                this._Moves = value;
            }
        }

        public virtual uFrame.MVVM.ModelCollection<SolitaireCardViewModel> Cards
        {
            get
            {
                return this._Cards;
            }
            set
            {
                this._Cards = value;
            }
        }

        public virtual uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> Foundations
        {
            get
            {
                return this._Foundations;
            }
            set
            {
                this._Foundations = value;
            }
        }

        public virtual uFrame.MVVM.ModelCollection<SolitaireCascadeViewModel> Cascades
        {
            get
            {
                return this._Cascades;
            }
            set
            {
                this._Cascades = value;
            }
        }

        public override void Bind()
        {
            base.Bind();
            // Each collection gets this view model and its own name. The three serialized
            // collections use the same names as keys in Read and Write.
            this._LevelDescriptorProperty = new uFrame.MVVM.P<object>(this, "LevelDescriptor");
            this._Moves = new uFrame.MVVM.ModelCollection<SolitaireMove>(this, "Moves");
            this._Cards = new uFrame.MVVM.ModelCollection<SolitaireCardViewModel>(this, "Cards");
            this._Foundations = new uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>(this, "Foundations");
            this._Cascades = new uFrame.MVVM.ModelCollection<SolitaireCascadeViewModel>(this, "Cascades");
        }

        /// <summary>
        /// Cards, Foundations and Cascades are read (replaced) only on a deep read.
        /// </summary>
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            if (stream.DeepSerialize)
            {
                this.Cards.Clear();
                this.Cards.AddRange(stream.DeserializeObjectArray<SolitaireCardViewModel>("Cards"));
                this.Foundations.Clear();
                this.Foundations.AddRange(stream.DeserializeObjectArray<SolitaireSlotViewModel>("Foundations"));
                this.Cascades.Clear();
                this.Cascades.AddRange(stream.DeserializeObjectArray<SolitaireCascadeViewModel>("Cascades"));
            }
        }

        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // Each array entry is the nested view model's own Write output, made with the same
                // DeepSerialize setting, so cascades and slots nest inside the board's record.
                stream.SerializeArray("Cards", this.Cards);
                stream.SerializeArray("Foundations", this.Foundations);
                stream.SerializeArray("Cascades", this.Cascades);
            }
        }

        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            // The base entries come first, then these five in field order. Each entry wraps the
            // object Bind created, so this relies on Bind having run.
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LevelDescriptorProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Moves, false, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Cards, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Foundations, true, true, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Cascades, true, true, false, false));
        }
    }
}
