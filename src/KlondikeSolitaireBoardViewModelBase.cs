/*
 * Adds the Klondike-specific reactive state to the shared solitaire board view model: a single
 * deck slot, a collection of draw slots and a draw-card command signal. Bind must run before any
 * wrapper property, Read or Write is used, because it creates the property, collection and signal
 * objects they dereference. Read and Write extend the base serialization with the deck and draw
 * slots under fixed keys. FillCommands and FillProperties register the same members in the
 * framework's command and property lists.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using UniRx;
    using Invert.Json;
    
    
    public class KlondikeSolitaireBoardViewModelBase : SolitaireBoardViewModel
    {
        
        private uFrame.MVVM.P<SolitaireSlotViewModel> _DeckSlotProperty;
        
        private uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> _DrawSlots;
        
        private uFrame.MVVM.Signal<Klondike_DrawCardCommand> _Klondike_DrawCard;
        
        public KlondikeSolitaireBoardViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.P<SolitaireSlotViewModel> DeckSlotProperty
        {
            get
            {
                return this._DeckSlotProperty;
            }
            set
            {
                this._DeckSlotProperty = value;
            }
        }
        
        /// <summary>
        /// Both accessors go through DeckSlotProperty, so they fail if Bind has not yet created it.
        /// </summary>
        public virtual SolitaireSlotViewModel DeckSlot
        {
            get
            {
                return this.DeckSlotProperty.Value;
            }
            set
            {
                this.DeckSlotProperty.Value = value;
            }
        }
        
        public virtual uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> DrawSlots
        {
            get
            {
                return this._DrawSlots;
            }
            set
            {
                this._DrawSlots = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<Klondike_DrawCardCommand> Klondike_DrawCard
        {
            get
            {
                return this._Klondike_DrawCard;
            }
            set
            {
                this._Klondike_DrawCard = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The base members are bound first. The signal is assigned through its property
            // setter, while the others are stored straight into their backing fields.
            this.Klondike_DrawCard = new uFrame.MVVM.Signal<Klondike_DrawCardCommand>(this);
            this._DeckSlotProperty = new uFrame.MVVM.P<SolitaireSlotViewModel>(this, "DeckSlot");
            this._DrawSlots = new uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>(this, "DrawSlots");
        }
        
        public virtual void ExecuteKlondike_DrawCard()
        {
            // Each call publishes a new, parameterless command object to the signal's subscribers.
            this.Klondike_DrawCard.OnNext(new Klondike_DrawCardCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // The deck and draw slots are nested view models, so they are read only on a deep
            // pass; a shallow read leaves their current values untouched.
            if (stream.DeepSerialize)
            {
                this.DeckSlot = stream.DeserializeObject<SolitaireSlotViewModel>("DeckSlot");
            }
            if (stream.DeepSerialize)
            {
                // Clearing first makes the read replace the collection rather than append to it.
                this.DrawSlots.Clear();
                this.DrawSlots.AddRange(stream.DeserializeObjectArray<SolitaireSlotViewModel>("DrawSlots"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            if (stream.DeepSerialize)
            {
                // These keys must match the ones used in Read, or a round trip loses the slots.
                stream.SerializeObject("DeckSlot", this.DeckSlot);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("DrawSlots", this.DrawSlots);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // ParameterType void marks the command as taking no argument, matching
            // ExecuteKlondike_DrawCard.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("Klondike_DrawCard", this.Klondike_DrawCard) {
                        ParameterType = typeof(void)
                    });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DeckSlotProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._DrawSlots, true, true, false, false));
        }
    }
}
