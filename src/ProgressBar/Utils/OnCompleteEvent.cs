/*
 * A serializable UnityEvent with no parameters, so the completion callbacks can be assigned in the
 * Inspector.
 */
using System;
using UnityEngine.Events;
using UnityEngine;

namespace ProgressBar.Utils
{
    [Serializable]
    public class OnCompleteEvent : UnityEvent { }
}
