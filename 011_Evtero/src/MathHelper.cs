namespace Evtero
{
    public static class MathHelper
    {
        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static int Clamp(int value, int min, int max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float LinearInterpolation(float from, float to, float amount)
        {
            return from + (to - from) * amount;
        }
    }
}
