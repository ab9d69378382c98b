using UnityEngine;
using UnityEngine.EventSystems;

namespace Common.GameUI
{
    /// <summary>
    /// Held from pointer down to pointer up, as a pedal.
    /// </summary>
    public class SimpleRepeatButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
    {
        public bool pressed { get; private set; }

        public virtual void OnPointerDown(PointerEventData eventData)
        {
            pressed = true;
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
            pressed = false;
        }
    }
}
