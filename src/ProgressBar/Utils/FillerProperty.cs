/*
 * Holds a minimum and maximum width pair, set once in the constructor.
 */
namespace ProgressBar.Utils
{
    public class FillerProperty
    {
        public float MaxWidth;
        public float MinWidth;

        public FillerProperty(float Min, float Max)
        {
            MinWidth = Min;
            MaxWidth = Max;
        }
    }
}
