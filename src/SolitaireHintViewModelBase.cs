/*
 * Carries the hint display state: an active flag, a list of hint inputs (source and target
 * positions with their cards), a collection of card view models, and two command signals,
 * SL_AnimateHint and SL_StopHint, which only publish command objects here. Bind creates every
 * backing property, collection and signal, and it must run before any accessor, Execute method,
 * Read or Write is used. Serialization keeps Active on every pass and the cards only on deep
 * passes. The Hints list is never serialized, so Read leaves it as it was.
 */
namespace MatchThree
{
    using System.Collections.Generic;
    using uFrame.Attributes;
    using uFrame.Kernel.Serialization;
    using uFrame.MVVM;
    using UniRx;
    using Invert.Json;
    
    
    public class SolitaireHintViewModelBase : uFrame.MVVM.ViewModel
    {
        
        private uFrame.MVVM.P<bool> _ActiveProperty;
        
        /// <summary>
        /// Holds the whole list as one value: assigning Hints replaces the list through this
        /// property, but adding to the current list in place does not pass through its setter.
        /// </summary>
        private uFrame.MVVM.P<System.Collections.Generic.List<SolitaireHintInput>> _HintsProperty;
        
        private uFrame.MVVM.ModelCollection<SolitaireCardViewModel> _Cards;
        
        private uFrame.MVVM.Signal<SL_AnimateHintCommand> _SL_AnimateHint;
        
        private uFrame.MVVM.Signal<SL_StopHintCommand> _SL_StopHint;
        
        public SolitaireHintViewModelBase(uFrame.Kernel.IEventAggregator aggregator) : 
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
        
        public virtual uFrame.MVVM.P<System.Collections.Generic.List<SolitaireHintInput>> HintsProperty
        {
            get
            {
                return this._HintsProperty;
            }
            set
            {
                this._HintsProperty = value;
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
        
        /// <summary>
        /// This has the same element type that the board view models' GetHintInput returns, so that
        /// result can be assigned here directly.
        /// </summary>
        public virtual System.Collections.Generic.List<SolitaireHintInput> Hints
        {
            get
            {
                return this.HintsProperty.Value;
            }
            set
            {
                this.HintsProperty.Value = value;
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
        
        public virtual uFrame.MVVM.Signal<SL_AnimateHintCommand> SL_AnimateHint
        {
            get
            {
                return this._SL_AnimateHint;
            }
            set
            {
                this._SL_AnimateHint = value;
            }
        }
        
        public virtual uFrame.MVVM.Signal<SL_StopHintCommand> SL_StopHint
        {
            get
            {
                return this._SL_StopHint;
            }
            set
            {
                this._SL_StopHint = value;
            }
        }
        
        public override void Bind()
        {
            base.Bind();
            // The signals are created through their property setters, and the value properties
            // straight into their backing fields; all of them exist once this returns.
            this.SL_AnimateHint = new uFrame.MVVM.Signal<SL_AnimateHintCommand>(this);
            this.SL_StopHint = new uFrame.MVVM.Signal<SL_StopHintCommand>(this);
            this._ActiveProperty = new uFrame.MVVM.P<bool>(this, "Active");
            this._HintsProperty = new uFrame.MVVM.P<System.Collections.Generic.List<SolitaireHintInput>>(this, "Hints");
            this._Cards = new uFrame.MVVM.ModelCollection<SolitaireCardViewModel>(this, "Cards");
        }
        
        public virtual void ExecuteSL_AnimateHint()
        {
            // Publishes a new command object with no payload; any handling is left to the signal's
            // subscribers.
            this.SL_AnimateHint.OnNext(new SL_AnimateHintCommand());
        }
        
        public virtual void ExecuteSL_StopHint()
        {
            // Works the same way as ExecuteSL_AnimateHint: a new empty command is pushed to
            // SL_StopHint's subscribers.
            this.SL_StopHint.OnNext(new SL_StopHintCommand());
        }
        
        public override void Read(ISerializerStream stream)
        {
            base.Read(stream);
            // Active is restored on every pass. Hints is neither read here nor written in Write,
            // so it keeps whatever value it had before the read.
            this.Active = stream.DeserializeBool("Active");
            if (stream.DeepSerialize)
            {
                // Clearing first makes a deep read replace the card collection rather than append
                // to it.
                this.Cards.Clear();
                this.Cards.AddRange(stream.DeserializeObjectArray<SolitaireCardViewModel>("Cards"));
            }
        }
        
        public override void Write(ISerializerStream stream)
        {
            base.Write(stream);
            // Written unconditionally, so a shallow pass still round-trips the active flag.
            stream.SerializeBool("Active", this.Active);
            if (stream.DeepSerialize)
            {
                stream.SerializeArray("Cards", this.Cards);
            }
        }
        
        protected override void FillCommands(System.Collections.Generic.List<uFrame.MVVM.ViewModelCommandInfo> list)
        {
            base.FillCommands(list);
            // Both commands are registered with a void parameter type, matching their
            // parameterless Execute methods.
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SL_AnimateHint", this.SL_AnimateHint) {
                        ParameterType = typeof(void)
                    });
            list.Add(new uFrame.MVVM.ViewModelCommandInfo("SL_StopHint", this.SL_StopHint) {
                        ParameterType = typeof(void)
                    });
        }
        
        protected override void FillProperties(System.Collections.Generic.List<uFrame.MVVM.ViewModelPropertyInfo> list)
        {
            base.FillProperties(list);
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._ActiveProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._HintsProperty, false, false, false, false));
            list.Add(new uFrame.MVVM.ViewModelPropertyInfo(this._Cards, true, true, false, false));
        }
    }
}
