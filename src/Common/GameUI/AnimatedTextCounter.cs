using System;
using UnityEngine;
using UnityEngine.UI;

namespace Common.GameUI
{
    /// <summary>
    /// Shows a number on the Text beside it, counting to a new value over duration seconds unless
    /// asked to show it at once.
    /// </summary>
    [RequireComponent(typeof(Text))]
    public class AnimatedTextCounter : MonoBehaviour
    {
        public float duration = 0.5f;

        private float shown;
        private float target;
        private float speed;

        public void AnimateTo(int value, bool immediate)
        {
            target = value;
            if (immediate)
                Show(value);
            speed = Mathf.Abs(target - shown) / duration;
        }

        private void Update()
        {
            float step = speed * Time.unscaledDeltaTime;
            if (shown != target)
                Show(Mathf.Abs(target - shown) <= step ? target : shown + Math.Sign(target - shown) * step);
        }

        private void Show(float value)
        {
            shown = value;
            GetComponent<Text>().text = Mathf.RoundToInt(value).ToString();
        }
    }
}
