/*
 * Gives Klondike board view models the same helpers. CurrentBoard asks the level descriptor for
 * the board at the current Moves, and GetHintInput turns the suggested moves for that board into
 * world positions and card copies. Both depend on GetSlotVM to resolve a place and index to a slot
 * view model. There the draw pile always resolves to one fixed draw slot, and cascade slots use a
 * flat index sized by the current number of cascades.
 */
namespace MatchThree
{
    using System.Linq;
    using System;
    using System.Collections.Generic;
    using UnityEngine;
    
    
    public class KlondikeSolitaireBoardViewModel : KlondikeSolitaireBoardViewModelBase
    {
        
        public KlondikeSolitaireBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public KlondikeSolitaireBoard CurrentBoard()
        {
            // Returns null whenever the descriptor is not a Klondike level, including when it is
            // null.
            if ((this.LevelDescriptor is KlondikeSolitaireLevel))
            {
                return (this.LevelDescriptor as KlondikeSolitaireLevel).GetBoardAtMoves(this.Moves);
            }
            return null;
        }
        
        public List<SolitaireHintInput> GetHintInput()
        {
            var results = new List<SolitaireHintInput>();
            // The cast here is unchecked, so this path needs a KlondikeSolitaireLevel descriptor.
            var board = (this.LevelDescriptor as KlondikeSolitaireLevel).GetBoardAtMoves(this.Moves.ToList());
            KlondikeSolitaireHints hints = new KlondikeSolitaireHints(board, 3);
            // Entries come in this order: cascade-to-cascade first, then draw-to-cascade, then
            // moves to a foundation. Each move's source and target slots must have bound views,
            // and its cards are copied as suit and rank only.
            hints.CascadeToCascadeMoves.ForEach(delegate(SolitaireMove move)
            {
                SolitaireHintInput input = new SolitaireHintInput();
                input.FromPosition = this.GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                input.ToPosition = this.GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                input.Cards = new System.Collections.Generic.List<SolitaireCard>();
                var cards = (this.LevelDescriptor as KlondikeSolitaireLevel).GetHintCards(this.Moves, move);
                foreach (var item in cards)
                {
                    input.Cards.Add(new SolitaireCard() { Suit = item.Suit, Rank = item.Rank });
                }
                results.Add(input);
            });
            hints.DrawToCascadeMoves.ForEach(delegate(SolitaireMove move)
            {
                SolitaireHintInput input = new SolitaireHintInput();
                input.FromPosition = this.GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                input.ToPosition = this.GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                input.Cards = new System.Collections.Generic.List<SolitaireCard>();
                var cards = (this.LevelDescriptor as KlondikeSolitaireLevel).GetHintCards(this.Moves, move);
                foreach (var item in cards)
                {
                    input.Cards.Add(new SolitaireCard() { Suit = item.Suit, Rank = item.Rank });
                }
                results.Add(input);
            });
            hints.ToFoundationMoves.ForEach(delegate(SolitaireMove move)
            {
                SolitaireHintInput input = new SolitaireHintInput();
                input.FromPosition = this.GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                input.ToPosition = this.GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                input.Cards = new System.Collections.Generic.List<SolitaireCard>();
                var cards = (this.LevelDescriptor as KlondikeSolitaireLevel).GetHintCards(this.Moves, move);
                foreach (var item in cards)
                {
                    input.Cards.Add(new SolitaireCard() { Suit = item.Suit, Rank = item.Rank });
                }
                results.Add(input);
            });
            return results;
        }
        
        public SolitaireSlotViewModel GetSlotVM(SolitairePlace place, int index)
        {
            if ((place == SolitairePlace.Draw))
            {
                // The index is ignored for the draw pile: every draw move resolves to the third
                // draw slot, so DrawSlots must hold at least three entries.
                return this.DrawSlots[2];
            }
            if ((place == SolitairePlace.Foundation))
            {
                return this.Foundations[index];
            }
            if ((place == SolitairePlace.Cascade))
            {
                // Here the column count is the live number of cascades: with 7 cascades, index 15
                // gives row 2 (floor of 15 / 7) and column 1.
                var row = Mathf.FloorToInt(index * 1f / this.Cascades.Count);
                var column = index % this.Cascades.Count;
                return this.Cascades[column].Slots[row];
            }
            // Free cells and any other place give null, so hint moves are expected to name only
            // the draw pile, foundations or cascades.
            return null;
        }
    }
}
