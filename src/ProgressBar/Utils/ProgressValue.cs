/*
 * Stores a value and its maximum and derives ratios: value 30 with max 120 gives Normalized 0.25
 * and PercentAsFloat 25. A max of 0 gives infinity or NaN from the float division instead of an
 * exception.
 */
using ProgressBar;

namespace ProgressBar.Utils
{
    public class ProgressValue
    {
        float m_Value;
        float m_MaxValue;

        public ProgressValue(float value, float MaxValue)
        {
            m_Value = value;
            m_MaxValue = MaxValue;

        }
        /// <summary>
        /// Set a new value.
        /// </summary>
        /// <param name="newValue"></param>
        public void Set(float newValue)
        {
            m_Value = newValue;
        }

        public float AsFloat { get { return m_Value; } }
        /// <summary>
        /// The cast truncates toward zero, so 2.9 gives 2.
        /// </summary>
        public int AsInt { get { return (int)m_Value; } }

        public float Normalized { get { return m_Value / m_MaxValue; } }

        public float PercentAsFloat { get { return Normalized * 100; } }
        /// <summary>
        /// This truncates to a whole number but still returns a float, so 25.9 gives 25.
        /// </summary>
        public float PercentAsInt { get { return (int)PercentAsFloat; } }
    }
}
