/*
 * Gives a FreeCell board view model access to its board state and slots, mapping game-model places
 * and indexes to slot view models. GetCurrentBoard and GetHintInput both ask the level descriptor
 * for the board that matches the current Moves. GetHintInput then turns each suggested move into
 * world positions and card copies through GetSlotVM. GetSlots also enumerates slots through
 * GetSlotVM, so the flat cascade index layout defined there is shared by every slot lookup.
 */
namespace MatchThree
{
    using System.Linq;
    
    
    public class FreeCellSolitaireBoardViewModel : FreeCellSolitaireBoardViewModelBase
    {
        
        public FreeCellSolitaireBoardViewModel(uFrame.Kernel.IEventAggregator aggregator) : 
                base(aggregator)
        {
        }
        
        public FreeCellSolitaireBoard GetCurrentBoard()
        {
            // Any other descriptor type, including a null descriptor, yields null rather than a
            // board, so callers must handle a missing board.
            if ((this.LevelDescriptor is FreeCellSolitaireLevel))
            {
                return (this.LevelDescriptor as FreeCellSolitaireLevel).GetBoardAtMoves(this.Moves);
            }
            return null;
        }
        
        public System.Collections.Generic.List<SolitaireCardViewModel> GetActiveCards()
        {
            // Returns a new list, so later changes to Cards or to a card's Active flag do not
            // change which cards an already returned list holds.
            return this.Cards.Where(x => x.Active).ToList();
        }
        
        /// <summary>
        /// GetSlots(place)[i] is GetSlotVM(place, i); every cascade must hold as many slots.
        /// </summary>
        public System.Collections.Generic.List<SolitaireSlotViewModel> GetSlots(SolitairePlace place)
        {
            // Cascade slots are counted across all cascades because GetSlotVM addresses them with
            // one flat index. Any place other than free cells, foundations or cascades gives a
            // count of zero and so an empty list.
            var count = place == SolitairePlace.FreeCell ? this.FreeCells.Count : place == SolitairePlace.Foundation ? this.Foundations.Count : place == SolitairePlace.Cascade ? this.Cascades.Sum(x => x.Slots.Count) : 0;
            return Enumerable.Range(0, count).Select(x => this.GetSlotVM(place, x)).ToList();
        }
        
        /// <summary>
        /// The free cells, then the foundations, then the cascade slots.
        /// </summary>
        public System.Collections.Generic.List<SolitaireSlotViewModel> GetSlots()
        {
            // Positions in this combined list are not the per-place indexes GetSlotVM expects: the
            // first cascade slot comes after every free cell and foundation.
            return this.GetSlots(SolitairePlace.FreeCell).Concat(this.GetSlots(SolitairePlace.Foundation)).Concat(this.GetSlots(SolitairePlace.Cascade)).ToList();
        }
        
        public System.Collections.Generic.List<SolitaireHintInput> GetHintInput()
        {
            var results = new System.Collections.Generic.List<SolitaireHintInput>();
            // Unlike GetCurrentBoard, this casts without a type check, so LevelDescriptor must be
            // a FreeCellSolitaireLevel here. Moves is copied to a list before the board is built.
            var board = (this.LevelDescriptor as FreeCellSolitaireLevel).GetBoardAtMoves(this.Moves.ToList());
            FreeCellSolitaireHints hints = new FreeCellSolitaireHints(board, 3);
            // Results come in this order: cascade-to-cascade moves first, then
            // free-cell-to-cascade moves, then moves to a foundation. All three loops build each
            // entry the same way.
            hints.CascadeToCascadeMoves.ForEach(delegate(SolitaireMove move)
            {
                SolitaireHintInput input = new SolitaireHintInput();
                // Both ends are read from the bound slot views, so every slot a hint move names
                // must have a view attached; the positions are world-space transform positions.
                input.FromPosition = this.GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                input.ToPosition = this.GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                input.Cards = new System.Collections.Generic.List<SolitaireCard>();
                // GetHintCards receives the Moves collection itself, not the copy made above. Each
                // returned card is rebuilt as a new SolitaireCard holding only its suit and rank.
                var cards = (this.LevelDescriptor as FreeCellSolitaireLevel).GetHintCards(this.Moves, move);
                foreach (var item in cards)
                {
                    input.Cards.Add(new SolitaireCard() { Suit = item.Suit, Rank = item.Rank });
                }
                results.Add(input);
            });
            hints.FreeCellToCascadeMoves.ForEach(delegate(SolitaireMove move)
            {
                SolitaireHintInput input = new SolitaireHintInput();
                input.FromPosition = this.GetSlotVM(move.FromPlace, move.FromIndex).View.transform.position;
                input.ToPosition = this.GetSlotVM(move.ToPlace, move.ToIndex).View.transform.position;
                input.Cards = new System.Collections.Generic.List<SolitaireCard>();
                var cards = (this.LevelDescriptor as FreeCellSolitaireLevel).GetHintCards(this.Moves, move);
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
                var cards = (this.LevelDescriptor as FreeCellSolitaireLevel).GetHintCards(this.Moves, move);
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
            if ((place == SolitairePlace.FreeCell))
            {
                return this.FreeCells[index];
            }
            if ((place == SolitairePlace.Foundation))
            {
                return this.Foundations[index];
            }
            if ((place == SolitairePlace.Cascade))
            {
                // Cascade slots use a row-major flat index: with 4 columns, index 9 gives row 2
                // (floor of 9 / 4) and column 1, so indexes 0 to Columns - 1 are slot 0 of each
                // cascade. Cascades needs at least Columns entries, and each cascade needs enough
                // slots for the row.
                var row = UnityEngine.Mathf.FloorToInt(index * 1f / FreeCellSolitaireBoard.Columns);
                var column = index % FreeCellSolitaireBoard.Columns;
                return this.Cascades[column].Slots[row];
            }
            // Any other place, such as the draw pile, has no slot in this board and yields null.
            return null;
        }
    }
}
