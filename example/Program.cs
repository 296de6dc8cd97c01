/*
 * Builds a FreeCell board view model and a Klondike board view model, each with its slots placed
 * at (column, -row), and prints each board's cascades and hints. The Klondike board then takes one
 * draw, which its signal handler records in Moves, and its draw pile is printed. Last, a hint view
 * model gets the FreeCell hints and fires both of its signals. Both deals draw from one Random, so
 * the Klondike deal depends on the FreeCell shuffle running first.
 */
namespace MatchThree.Example
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Does the Unity host's part: deals the levels, creates the view models with slots whose views
    /// stand at (column, -row), and prints what they give back.
    /// </summary>
    public static class Program
    {
        private static readonly uFrame.Kernel.EventAggregator Aggregator = new uFrame.Kernel.EventAggregator();

        public static void Main(string[] args)
        {
            // The first argument seeds the shuffle, so the same argument gives the same two deals.
            // With no argument the seed is 1, and an argument that is not a number makes int.Parse
            // throw.
            var random = new Random(args.Length > 0 ? int.Parse(args[0]) : 1);
            var freeCell = new FreeCellSolitaireBoardViewModel(Aggregator) { LevelDescriptor = new FreeCellSolitaireLevel() { Cards = Shuffle(random) } };
            // Free cells take x 0 to 3 and foundations x 4 to 7, both on row 0, which leaves rows
            // 1 and down for the cascades.
            freeCell.FreeCells.AddRange(Slots(4, 0, 0));
            freeCell.Foundations.AddRange(Slots(4, 4, 0));
            freeCell.Cascades.AddRange(Enumerable.Range(0, FreeCellSolitaireBoard.Columns).Select(Cascade));
            Print("FreeCell", freeCell.GetCurrentBoard().Cascades, freeCell.GetHintInput());

            var klondike = new KlondikeSolitaireBoardViewModel(Aggregator) { LevelDescriptor = new KlondikeSolitaireLevel() { Cards = Shuffle(random) } };
            klondike.DeckSlot = Slots(1, 0, 0)[0];
            klondike.DrawSlots.AddRange(Slots(3, 1, 0));
            klondike.Foundations.AddRange(Slots(4, 4, 0));
            klondike.Cascades.AddRange(Enumerable.Range(0, KlondikeSolitaireBoard.Columns).Select(Cascade));
            // As the board's controller would, record each draw as a move from the deck.
            klondike.Klondike_DrawCard.Subscribe(command => klondike.Moves.Add(new SolitaireMove(SolitairePlace.Deck, 0, SolitairePlace.Draw, 0)));
            Print("Klondike", klondike.CurrentBoard().Cascades, klondike.GetHintInput());
            // The handler above adds the Deck-to-Draw move. Replayed through
            // KlondikeSolitaireBoard.Apply, that move turns up min(3, 24) = 3 cards, since 24 of
            // the 52 cards stay in the deck after the 28 are dealt.
            klondike.ExecuteKlondike_DrawCard();
            Print("Klondike after a draw", new List<List<SolitaireCard>>() { klondike.CurrentBoard().Draw }, klondike.GetHintInput());

            var hint = new SolitaireHintViewModel(Aggregator) { Hints = freeCell.GetHintInput() };
            hint.SL_AnimateHint.Subscribe(command => Console.WriteLine("SL_AnimateHint from " + command.Sender + " with " + hint.Hints.Count + " hints"));
            hint.SL_StopHint.Subscribe(command => Console.WriteLine("SL_StopHint from " + command.Sender));
            hint.ExecuteSL_AnimateHint();
            hint.ExecuteSL_StopHint();
        }

        private static List<SolitaireCard> Shuffle(Random random)
        {
            // Card x gets suit x / 13 and rank x % 13 + 1, so x = 27 is suit 2, rank 2, printed
            // "2C". Ordering by a fresh random key for each card shuffles the 52.
            return Enumerable.Range(0, 52).Select(x => new SolitaireCard() { Suit = x / 13, Rank = x % 13 + 1 }).OrderBy(x => random.Next()).ToList();
        }

        private static List<SolitaireSlotViewModel> Slots(int count, int column, int row)
        {
            // Views stand at x = column through column + count - 1, with y = -row. For example,
            // Slots(4, 4, 0) gives (4, 0, 0) to (7, 0, 0).
            return Enumerable.Range(column, count).Select(x => new SolitaireSlotViewModel(Aggregator) { View = new UnityEngine.MonoBehaviour() { transform = { position = new UnityEngine.Vector3(x, -row, 0) } } }).ToList();
        }

        private static SolitaireCascadeViewModel Cascade(int column)
        {
            var cascade = new SolitaireCascadeViewModel(Aggregator) { Index = column };
            // Each cascade gets twenty slots at rows 1 to 20, so column 2's first slot stands at
            // (2, -1, 0).
            cascade.Slots.AddRange(Enumerable.Range(1, 20).Select(r => Slots(1, column, r)[0]));
            return cascade;
        }

        private static void Print(string title, List<List<SolitaireCard>> piles, List<SolitaireHintInput> hints)
        {
            Console.WriteLine(title);
            piles.ForEach(x => Console.WriteLine("  " + string.Join(" ", x)));
            hints.ForEach(x => Console.WriteLine("  hint: " + string.Join(" ", x.Cards) + " from " + x.FromPosition + " to " + x.ToPosition));
        }
    }
}
