/*
 * A radial fill bar. m_Value is the target from 0 to 1, and each frame TransitoryValue moves
 * toward it at ProgressSpeed per second. The frame then draws the fill and an optional "%" label.
 * The public setters take percentages from 0 to 100 and clamp them. When TriggerOnComplete is set,
 * the Inspector-wired OnCompleteMethods fire on the frame the shown value lands on 1.
 */
using UnityEngine;
using UnityEngine.UI;
using ProgressBar.Utils;

namespace ProgressBar
{
    [RequireComponent(typeof(Image))]
    public class ProgressRadialBehaviour : MonoBehaviour, IIncrementable, IDecrementable
    {
        private Image m_Fill;
        private float m_Value;
        [SerializeField]
        private Text m_AttachedText;

        public float ProgressSpeed;
        public bool TriggerOnComplete;
        [SerializeField]
        private OnCompleteEvent OnCompleteMethods;

        /// <summary>
        /// The current Target value of the progress bar
        /// </summary>
        public float Value
        {
            // Reports the target as a rounded percent: m_Value 0.456 gives 46.
            get { return Mathf.Round(m_Value * 100f); }
            set { SetFillerSizeAsPercentage(value); }
        }

        /// <summary>
        /// The transitory value moving toward the Target value
        /// </summary>
        public float TransitoryValue
        {
            get;
            private set;
        }

        public bool isDone
        {
            get
            {
                // Exact equality works because clamping stores exactly 1f.
                return m_Value == 1f;
            }
        }

        public bool isPaused
        {
            get
            {
                return TransitoryValue == m_Value;
            }
        }

        void Start()
        {
            m_Fill = GetComponent<Image>();
            m_Value = 0;
            SetFillerSize(0);
        }

        void Update()
        {
            if (TransitoryValue != m_Value)
            {
                // With ProgressSpeed 0.5 and deltaTime 0.1, each frame moves 0.05, and a step that
                // overshoots is snapped to the target.
                float delta = m_Value - TransitoryValue;
                if (delta > 0)
                {
                    TransitoryValue += ProgressSpeed * Time.deltaTime;
                    if (TransitoryValue >= m_Value)
                        TransitoryValue = m_Value;
                }
                else if (delta < 0)
                {
                    TransitoryValue -= ProgressSpeed * Time.deltaTime;
                    if (TransitoryValue <= m_Value)
                        TransitoryValue = m_Value;
                }

                if (TransitoryValue >= 1)
                    TransitoryValue = 1;
                else if (TransitoryValue < 0)
                    TransitoryValue = 0;


                SetFillerSize(TransitoryValue);
                // Once the value lands on 1 it equals m_Value, so this block stops running and
                // OnComplete fires once per arrival.
                if (TriggerOnComplete && isPaused && isDone)
                    OnComplete();
            }
        }

        /// <summary>
        /// Sets the Bar's filled amount (0.0f to 1.0f)
        /// </summary>
        /// <param name="fill"></param>
        public void SetFillerSize(float fill)
        {
            if (m_AttachedText)
            {
                // A fill of 0.456 shows "46 %".
                m_AttachedText.text = Mathf.RoundToInt(fill * 100).ToString() + " %";
            }

            m_Fill.fillAmount = fill;
        }

        /// <summary>
        /// Set the Bar's filled amount from % (0 to 100)
        /// </summary>
        /// <param name="Percent"></param>
        public void SetFillerSizeAsPercentage(float Percent)
        {
            // 150 becomes 1 and -20 becomes 0.
            m_Value = Percent / 100;

            if (m_Value < 0)
                m_Value = 0;
            else if (m_Value > 1)
                m_Value = 1;
        }

        public void OnComplete()
        {
            OnCompleteMethods.Invoke();

        }

        public void IncrementValue(float inc)
        {
            // IncrementValue(25) adds 0.25 to the target and caps it at 1.
            m_Value += inc / 100;
            if (m_Value > 1)
            {
                m_Value = 1;
            }
        }

        public void DecrementValue(float dec)
        {
            m_Value -= dec / 100;
            if (m_Value < 0)
            {
                m_Value = 0;
            }
        }


    }
}
