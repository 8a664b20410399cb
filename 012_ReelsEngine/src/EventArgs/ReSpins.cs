/*
 * Nests the re-spin event payloads under ReSpins, and each one derives from Base. Base stores the
 * maximum and current re-spin amounts, which are read-only after construction. Start and Last also
 * carry an Awaiter, while Recovery and End carry only the two counts.
 */
using System;

using Evtero;

namespace ReelsEngine.EventArgs
{
    public class ReSpins
    {

        public class Base
        {
            public int ReSpinsAmount { get; private set; }

            public int MaxReSpinAmount { get; private set; }

            /// <summary>
            /// The maximum comes first, then the current amount. Both are ints, so swapped
            /// arguments still compile.
            /// </summary>
            protected Base(int maxReSpinAmount, int reSpinsAmount)
            {
                MaxReSpinAmount = maxReSpinAmount;
				ReSpinsAmount = reSpinsAmount;             
            }
        }

        public class Start : Base
        {
            public Awaiter Awaiter { get; private set; } 

            public Start(Awaiter awaiter, int maxReSpinAmount, int reSpinsAmount) : base(maxReSpinAmount, reSpinsAmount)
            {
               Awaiter = awaiter;    
            }
        }

        public class Recovery : Base
        {
            public Recovery(int maxReSpinAmount, int reSpinsAmount) : base(maxReSpinAmount, reSpinsAmount)
            {
            }   
        }

        public class Last : Base
        {
            public Awaiter Awaiter { get; private set; } 

            public Last(Awaiter awaiter, int maxReSpinAmount, int reSpinsAmount) : base(maxReSpinAmount, reSpinsAmount)
            {
                Awaiter = awaiter; 
            }
        }

        public class End : Base
        {
            public End(int maxReSpinAmount, int reSpinsAmount) : base(maxReSpinAmount, reSpinsAmount)
            {
            }
        }
    }
}
