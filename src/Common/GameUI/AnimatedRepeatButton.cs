using UnityEngine.EventSystems;

namespace Common.GameUI
{
    /// <summary>
    /// A repeat button that also follows the pointer's drag: dragDistance is how far the pointer
    /// has moved across since it was pressed.
    /// </summary>
    public class AnimatedRepeatButton : SimpleRepeatButton, IDragHandler
    {
        public float dragDistance { get; private set; }

        private float pressedAt;

        public override void OnPointerDown(PointerEventData eventData)
        {
            base.OnPointerDown(eventData);
            pressedAt = eventData.position.x;
        }

        public void OnDrag(PointerEventData eventData)
        {
            dragDistance = eventData.position.x - pressedAt;
        }

        public override void OnPointerUp(PointerEventData eventData)
        {
            base.OnPointerUp(eventData);
            dragDistance = 0;
        }
    }
}
