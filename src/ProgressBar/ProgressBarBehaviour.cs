/*
 * A bar twin of ProgressRadialBehaviour. While m_myEnable, TransitoryValue grows from 0 to 100 at
 * ProgressSpeed per second and is drawn as the filler's fill; on reaching 100 the Inspector-wired
 * OnCompleteMethods fire.
 */
using UnityEngine;
using UnityEngine.UI;
using ProgressBar.Utils;

namespace ProgressBar
{
    public class ProgressBarBehaviour : MonoBehaviour
    {
        [SerializeField]
        private Image m_Fill;
        [SerializeField]
        private OnCompleteEvent OnCompleteMethods;

        public bool m_myEnable;
        public float ProgressSpeed;

        public float TransitoryValue
        {
            get;
            set;
        }

        void Update()
        {
            if (!m_myEnable)
                return;

            TransitoryValue += ProgressSpeed * Time.deltaTime;
            if (TransitoryValue >= 100)
                TransitoryValue = 100;
            m_Fill.fillAmount = TransitoryValue / 100;

            if (TransitoryValue == 100)
                OnCompleteMethods.Invoke();
        }
    }
}
