/*
 * Builds test fixtures: Parse turns two-letter card codes into cards, Fill loads them into piles,
 * Text renders cards, moves and hints as the compact strings the assertions compare, and AddSlots
 * with Slot gives each slot a view at a chosen position, so hint positions come out as small
 * integers.
 */
namespace MatchThree.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Cards from text such as "AH TS", slots with views at known positions, moves and hints as text.
    /// </summary>
    public static class Cards
    {
        /// <summary>
        /// One shared aggregator for every view model the tests create.
        /// </summary>
        public static readonly uFrame.Kernel.EventAggregator Aggregator = new uFrame.Kernel.EventAggregator();

        public static List<SolitaireCard> Parse(string text)
        {
            // Rank is the letter's index in "A23456789TJQK" plus one and suit its index in "HDCS",
            // so "QD" gives rank 12, suit 1; only the first two characters count, and "" yields no
            // cards.
            return text.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(x => new SolitaireCard() { Rank = "A23456789TJQK".IndexOf(x[0]) + 1, Suit = "HDCS".IndexOf(x[1]) }).ToList();
        }

        public static void Fill(List<List<SolitaireCard>> piles, params string[] cards)
        {
            // String i goes into pile i, so piles needs at least as many entries as strings; an
            // empty string leaves its pile unchanged.
            for (var i = 0; i < cards.Length; i++)
            {
                piles[i].AddRange(Parse(cards[i]));
            }
        }

        public static string Text<T>(IEnumerable<T> items)
        {
            // A move reads like "Cascade1-Cascade8" and a hint like "AH@0,-2>4,0" (its cards, then
            // the from and to positions); anything else falls back to ToString.
            return string.Join(" ", items.Select(x => x is SolitaireMove m ? m.FromPlace + "" + m.FromIndex + "-" + m.ToPlace + m.ToIndex
                : x is SolitaireHintInput h ? string.Join("", h.Cards) + "@" + h.FromPosition.x + "," + h.FromPosition.y + ">" + h.ToPosition.x + "," + h.ToPosition.y
                : x.ToString()));
        }

        /// <summary>
        /// Four slots in each top-row collection at (0, 0), (1, 0), ...; cascade c's slot r at (c, -r - 1).
        /// </summary>
        public static void AddSlots(SolitaireBoardViewModel board, int columns, int rows, params uFrame.MVVM.ModelCollection<SolitaireSlotViewModel>[] topRow)
        {
            // x runs on across all top-row collections, so with two of them the first gets x 0 to
            // 3 and the second x 4 to 7.
            var x = 0;
            foreach (var slots in topRow)
            {
                slots.AddRange(Enumerable.Range(0, 4).Select(i => Slot(x++, 0)).ToList());
            }
            for (var c = 0; c < columns; c++)
            {
                var cascade = new SolitaireCascadeViewModel(Aggregator) { Index = c };
                // Row r sits at y = -(r + 1), so row 0 is at y -1, just below the top row.
                cascade.Slots.AddRange(Enumerable.Range(0, rows).Select(r => Slot(c, -(r + 1))));
                board.Cascades.Add(cascade);
            }
        }

        public static SolitaireSlotViewModel Slot(float x, float y)
        {
            // The nested initializer sets position on the transform the view already has rather
            // than assigning a new one.
            return new SolitaireSlotViewModel(Aggregator) { View = new UnityEngine.MonoBehaviour() { transform = { position = new UnityEngine.Vector3(x, y, 0) } } };
        }
    }
}
