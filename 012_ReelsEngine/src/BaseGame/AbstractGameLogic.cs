/*
 * Abstract base with no members; the protected constructor allows construction only through
 * subclasses.
 */
using Evtero;

namespace ReelsEngine.BaseGame
{
    public abstract class AbstractGameLogic
    {
        protected AbstractGameLogic ()
        {
        }
    }
}
