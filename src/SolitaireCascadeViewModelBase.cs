/*
 * Holds the reactive state of one solitaire cascade: its index, the slot marked as last, and its
 * ordered collection of slots. Bind creates the backing property and collection objects, so it
 * must run before the wrapper properties, Read or Write are used. Serialization always stores the
 * index. The last slot and the slot collection, which are other view models, are stored only on
 * deep passes.
 */
namespace MatchThree
{
    using System.Linq;
    using System;
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using UniRx;
    using Invert.Json;
    
    
    public class SolitaireCascadeViewModelBase : uFrame.MVVM.ViewModel
    {
        
        private uFrame.MVVM.P<int> _IndexProperty;
        
        private uFrame.MVVM.P<SolitaireSlotViewModel> _LastSlotProperty;
        
        private uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> _Slots;
        
        public SolitaireCascadeViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public virtual uFrame.MVVM.P<int> IndexProperty
        {
            get
            {
                return this._IndexProperty;
            }
            set
            {
                this._IndexProperty = value;
            }
        }
        
        public virtual uFrame.MVVM.P<SolitaireSlotViewModel> LastSlotProperty
        {
            get
            {
                return this._LastSlotProperty;
            }
            set
            {
                this._LastSlotProperty = value;
            }
        }
        
        /// <summary>
        /// Access goes through IndexProperty, which exists only after Bind.
        /// </summary>
        public virtual int Index
        {
            get
            {
                return this.IndexProperty.Value;
            }
            set
            {
                this.IndexProperty.Value = value;
            }
        }
        
        /// <summary>
        /// LastSlot is stored separately from Slots and is not recomputed from the collection here;
        /// nothing in this class keeps the two in step.
        /// </summary>
        public virtual SolitaireSlotViewModel LastSlot
        {
            get
            {
                return this.LastSlotProperty.Value;
            }
            set
            {
                this.LastSlotProperty.Value = value;
            }
        }
        
        /// <summary>
        /// The board view models' GetSlotVM reads this collection by row number, so its order
        /// defines the row numbers used there.
        /// </summary>
        public virtual uFrame.MVVM.ModelCollection<SolitaireSlotViewModel> Slots
        {
            get
            {
                return this._Slots;
            }
            set
            {
                this._Slots = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            this._IndexProperty = new uFrame.MVVM.P<int>(this, "Index");
            this._LastSlotProperty = new uFrame.MVVM.P<SolitaireSlotViewModel>(this, "LastSlot");
            this._Slots = new uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>(this, "Slots");
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Index is read on every pass, shallow or deep, matching Write.
            this.Index = stream.DeserializeInt("Index");
            if (stream.DeepSerialize)
            {
                this.LastSlot = stream.DeserializeObject<SolitaireSlotViewModel>("LastSlot");
            }
            if (stream.DeepSerialize)
            {
                // Clearing before adding makes a deep read replace the slots instead of appending
                // to the current ones.
                this.Slots.Clear();
                this.Slots.AddRange(stream.DeserializeObjectArray<SolitaireSlotViewModel>("Slots"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // The integer index is written unconditionally, ahead of the deep-only members.
            stream.SerializeInt("Index", this.Index);
            if (stream.DeepSerialize)
            {
                stream.SerializeObject("LastSlot", this.LastSlot);
            }
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("Slots", this.Slots);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            // No commands of its own are added beyond the base list.
            base.FillCommands(list);
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._IndexProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._LastSlotProperty, true, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Slots, true, true, false, false));
        }
    }
}
