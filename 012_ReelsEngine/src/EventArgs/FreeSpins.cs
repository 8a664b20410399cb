/*
 * Nests the event payloads for free-spin phases under one holder type. Most of them derive from
 * Base, which fixes the current, total and amount figures at construction. Payloads that carry an
 * Awaiter pass it along with their data. IFreeSpinMode marks the payloads that carry a mode id,
 * and that id stays settable after construction.
 */
using System;

using Evtero;

namespace ReelsEngine.EventArgs
{
    public class FreeSpins
    {
        public interface IFreeSpinMode
        {
            int FreeSpinModeId { get; set; }
        }

        public class Base
        {
            /// <summary>
            /// Private setters mean these counts can only be set through a constructor.
            /// </summary>
            public int CurrentFreeSpins { get; private set; }

            public int TotalFreeSpins { get; private set; }

            public double FreeSpinsAmount { get; private set; }

            protected Base(int currentFreeSpins, int totalFreeSpins, double freeSpinsAmount)
            {
                CurrentFreeSpins = currentFreeSpins;
                TotalFreeSpins = totalFreeSpins;
                FreeSpinsAmount = freeSpinsAmount;
            }
        }

        public class Recovery : Base, IFreeSpinMode
        {
            /// <summary>
            /// Set only by the Recovery constructor.
            /// </summary>
            public bool IsNextSpinWillBeGift { get; private set; }

            public int FreeSpinModeId { get; set; }

            /// <summary>
            /// Unlike the counts, this can be reassigned after construction.
            /// </summary>
            public int IncreasingFreeSpinMultiplier { get; set; }

            public Recovery(
                bool isNextSpinwillBeGift,
                int currentFreeSpins,
                int totalFreeSpins,
                double freeSpinsAmount,
                int freeSpinModeId, int increasingFreeSpinMultiplier)
                : base(currentFreeSpins, totalFreeSpins, freeSpinsAmount)
            {
                FreeSpinModeId = freeSpinModeId;
                IsNextSpinWillBeGift = isNextSpinwillBeGift;
                IncreasingFreeSpinMultiplier = increasingFreeSpinMultiplier;
            }
        }

        public class Start : Base, IFreeSpinMode
        {
            public Awaiter Awaiter { get; private set; }

            public int FreeSpinModeId { get; set; }

            /// <summary>
            /// The int amount is widened to Base's double.
            /// </summary>
            public Start(Awaiter awaiter, int currentFreeSpins, int totalFreeSpins,
                int freeSpinsAmount, int freeSpinModeId)
                : base(currentFreeSpins, totalFreeSpins, freeSpinsAmount)
            {
                Awaiter = awaiter;
                FreeSpinModeId = freeSpinModeId;
            }
        }

        /// <summary>
        /// End does not derive from Base, so it carries no current count or amount.
        /// </summary>
        public class End : IFreeSpinMode
        {
            public Awaiter Awaiter { get; private set; }

            public double WinAmount { get; private set; }

            public int TotalFreeSpins { get; private set; }

            public int FreeSpinModeId { get; set; }

            public End(Awaiter awaiter, double winAmount, int totalFreeSpins, int freeSpinModeId)
            {
                Awaiter = awaiter;
                WinAmount = winAmount;
                TotalFreeSpins = totalFreeSpins;
                FreeSpinModeId = freeSpinModeId;
            }
        }

        public class UpdateCount : Base
        {
            public int IncreasingFreeSpinMultiplier { get; private set; } 
            public UpdateCount(int currentFreeSpins, int totalFreeSpins, int increasingFreeSpinMultiplier = 0)
                : base(currentFreeSpins, totalFreeSpins, totalFreeSpins - currentFreeSpins)
            {
                IncreasingFreeSpinMultiplier = increasingFreeSpinMultiplier;
            }
        } 

        public class GiftFreeSpins
        {
            /// <summary>
            /// Count is readonly, but FreeSpin is a public field that any holder can change.
            /// </summary>
            public readonly long Count;
            public Awaiter Awaiter { get; private set; }

            public bool FreeSpin;

            public GiftFreeSpins(Awaiter awaiter, long count,bool freeSpin)
            {
                Awaiter = awaiter;
                Count = count;
                FreeSpin = freeSpin;
            }
        }

        public class IsGiftFreeSpins
        {
            private readonly long _giftFreeSpins;
            private readonly int _currentFreeSpins;
            public Awaiter Awaiter { get; private set; }

            public IsGiftFreeSpins(Awaiter awaiter, long giftFreeSpins, int currentFreeSpins)
            {
                _giftFreeSpins = giftFreeSpins;
                _currentFreeSpins = currentFreeSpins;
                Awaiter = awaiter;
            }

            public bool IsGiftSpins
            {
                // True only on exact equality, with the int widened to long. Gift 5 and current 5
                // give true; current 4 gives false.
                get { return _giftFreeSpins == _currentFreeSpins; }
            }
        }

        /// <summary>
        /// This type has no members, so only its type can tell a receiver anything.
        /// </summary>
        public class StartGiftAfterOrdinary
        {
        }
    }
}
