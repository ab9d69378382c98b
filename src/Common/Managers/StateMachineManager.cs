using System.Collections.Generic;
using System.Linq;
using Common.Managers.States;

namespace Common.Managers
{
    /// <summary>
    /// A stack of states; the top one is updated every frame. Each state type is one component on this
    /// object, added the first time it is used.
    /// </summary>
    public class StateMachineManager : Manager
    {
        private List<State> states = new List<State>();

        private State top
        {
            get { return states.Count > 0 ? states[states.Count - 1] : null; }
        }

        public void PushState<T>(StartParameter parameter = null) where T : State
        {
            if (top != null)
                top.FreezeState();
            Begin<T>(parameter);
        }

        /// <summary>
        /// Replaces only the top state.
        /// </summary>
        public void SetState<T>(StartParameter parameter = null) where T : State
        {
            if (top != null) {
                top.FinishState();
                states.RemoveAt(states.Count - 1);
            }
            Begin<T>(parameter);
        }

        public void PopState()
        {
            top.FinishState();
            states.RemoveAt(states.Count - 1);
            if (top != null)
                top.UnfreezeState();
        }

        public void PopStatesUntil<T>() where T : State
        {
            while (!IsCurrentStateA<T>())
                PopState();
        }

        public bool IsCurrentStateA<T>() where T : State
        {
            return top is T;
        }

        private void Begin<T>(StartParameter parameter) where T : State
        {
            State state = gameObject.GetComponents<State>().FirstOrDefault(s => s.GetType() == typeof(T));
            states.Add(state ?? gameObject.AddComponent<T>());
            top.StartState(parameter);
        }

        private void Update()
        {
            if (top != null)
                top.UpdateState();
        }
    }
}
