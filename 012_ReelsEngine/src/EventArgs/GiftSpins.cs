/*
 * Nests a Recovery type with no members under GiftSpins.
 */
using System;

namespace ReelsEngine.EventArgs
{
    public class GiftSpins
    {

        public class Recovery
        {
        }
    }

}
