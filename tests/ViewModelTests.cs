/*
 * Checks the view models: selected cards, slot lists per place, hint command signals, saving and
 * restoring through JSON streams, and the command and property lists offered for binding.
 */
namespace MatchThree.Tests
{
    using System;
    using System.Linq;
    using uFrame.Kernel.Serialization;
    using Xunit;

    public class ViewModelTests
    {
        private static T Restore<T>(uFrame.MVVM.ViewModel written, T read, bool deep) where T : uFrame.MVVM.ViewModel
        {
            // Writes the view model to one stream, then reads a fresh one from that stream's text;
            // the same deep flag goes to both.
            var stream = new JsonStream(Cards.Aggregator, deep);
            written.Write(stream);
            read.Read(new JsonStream(Cards.Aggregator, deep, stream.ToString()));
            return read;
        }

        [Fact]
        public void GetActiveCardsReturnsOnlyTheSelectedCards()
        {
            var board = new FreeCellSolitaireBoardViewModel(Cards.Aggregator);
            board.Cards.AddRange(Enumerable.Range(0, 3).Select(x => new SolitaireCardViewModel(Cards.Aggregator) { Active = x == 1 }));
            // Only the card whose Active is set comes back.
            Assert.Equal(new[] { board.Cards[1] }, board.GetActiveCards());
        }

        [Fact]
        public void GetSlotsListsEachPlaceAsGetSlotVMIndexesIt()
        {
            var board = new FreeCellSolitaireBoardViewModel(Cards.Aggregator);
            Cards.AddSlots(board, 8, 2, board.FreeCells, board.Foundations);
            var cascadeSlots = board.GetSlots(SolitairePlace.Cascade);
            // Cascade slots are listed row by row, so index 9 with eight columns is column 1 row
            // 1.
            Assert.Same(board.Cascades[1].Slots[1], cascadeSlots[9]);
            // A FreeCell board has no draw slots, so the list is empty.
            Assert.Empty(board.GetSlots(SolitairePlace.Draw));
            // With no place given, free cells come first, then foundations, then cascade slots.
            Assert.Equal(board.FreeCells.Concat(board.Foundations).Concat(cascadeSlots), board.GetSlots());
        }

        [Fact]
        public void HintCommandsReachSubscribersWithTheHintViewModelAsSender()
        {
            var hint = new SolitaireHintViewModel(Cards.Aggregator);
            var received = "";
            // Each handler adds its mark only if the command's Sender is the hint itself, so a
            // wrong sender shows as "?".
            hint.SL_AnimateHint.Subscribe(command => received += command.Sender == hint ? "animate " : "?");
            hint.SL_StopHint.Subscribe(command => received += command.Sender == hint ? "stop" : "?");
            hint.ExecuteSL_AnimateHint();
            hint.ExecuteSL_StopHint();
            // The order of the marks follows the order of the Execute calls.
            Assert.Equal("animate stop", received);
        }

        [Fact]
        public void WriteAndReadRestoreStateDeepAndShallow()
        {
            var board = new KlondikeSolitaireBoardViewModel(Cards.Aggregator) { DeckSlot = Cards.Slot(0, 0) };
            Cards.AddSlots(board, 7, 2, board.DrawSlots, board.Foundations);
            // Set so the read can show that LastSlot survives the round trip.
            board.Cascades[3].LastSlot = board.Cascades[3].Slots[1];
            board.Cards.Add(new SolitaireCardViewModel(Cards.Aggregator) { Active = true });
            var read = Restore(board, new KlondikeSolitaireBoardViewModel(Cards.Aggregator), true);
            // Four draw slots, four foundations, two rows and Index 3 come back from a deep read.
            Assert.Equal(new[] { 4, 4, 2, 3 }, new[] { read.DrawSlots.Count, read.Foundations.Count, read.Cascades[3].Slots.Count, read.Cascades[3].Index });
            Assert.True(read.DeckSlot != null && read.Cascades[3].LastSlot != null && read.Cards.Single().Active);

            var cascade = new SolitaireCascadeViewModel(Cards.Aggregator);
            cascade.Slots.Add(Cards.Slot(0, 0));
            // A shallow read restores Index but leaves the one slot the cascade already had in
            // place of the two written.
            Restore(board.Cascades[3], cascade, false);
            Assert.Equal(3, cascade.Index);
            Assert.Single(cascade.Slots);

            var hint = new SolitaireHintViewModel(Cards.Aggregator) { Active = true };
            hint.Cards.AddRange(board.Cards);
            // Cards held by a hint are restored along with the hint's own Active flag.
            var readHint = Restore(hint, new SolitaireHintViewModel(Cards.Aggregator), true);
            Assert.True(readHint.Active && readHint.Cards.Single().Active);
        }

        [Fact]
        public void CommandsAndPropertiesAreDescribedForBinding()
        {
            var board = new KlondikeSolitaireBoardViewModel(Cards.Aggregator);
            var command = board.GetViewModelCommands().Single();
            // The board offers one command; its Signal is the board's own Klondike_DrawCard, and
            // it takes no parameter, shown as typeof(void).
            Assert.True(command.Name == "Klondike_DrawCard" && command.Signal == board.Klondike_DrawCard && command.ParameterType == typeof(void));
            var properties = board.GetViewModelProperties();
            var deckSlot = properties.Single(x => x.Property == board.DeckSlotProperty);
            var cascades = properties.Single(x => x.Property == board.Cascades);
            // DeckSlot holds a view model but is not a collection; Cascades is a collection.
            Assert.True(deckSlot.IsElementProperty && !deckSlot.IsCollectionProperty && cascades.IsCollectionProperty);
        }
    }
}
