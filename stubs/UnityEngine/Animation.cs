// Stand-in for the game engine's animator (no animation clips here): the states that the scene
// declares, each entered while its bool is set and lasting its set time, with the state machine
// behaviours' enter and exit calls.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
    }

    public abstract class StateMachineBehaviour
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    public class Animator : Behaviour
    {
        class State
        {
            public string boolName;
            public float length;
            public StateMachineBehaviour[] behaviours;
        }

        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();
        List<State> states = new List<State>();
        State current;
        float stateTime;

        /// <summary>
        /// Host side: the scene's state, entered while boolName is true, lasting length seconds.
        /// </summary>
        public void AddState(string boolName, float length, params StateMachineBehaviour[] behaviours)
        {
            states.Add(new State { boolName = boolName, length = length, behaviours = behaviours });
        }

        /// <summary>
        /// Host side: the state playing now, or null.
        /// </summary>
        public string currentState
        {
            get { return current == null ? null : current.boolName; }
        }

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bools.TryGetValue(name, out bool value);
            return value;
        }

        public void SetFloat(string name, float value)
        {
            floats[name] = value;
        }

        internal void Step(float deltaTime)
        {
            if (current != null)
            {
                stateTime += deltaTime;
                if (stateTime < current.length)
                {
                    return;
                }
                State ended = current;
                current = null;
                foreach (StateMachineBehaviour behaviour in ended.behaviours)
                {
                    behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
                }
            }
            foreach (State state in states)
            {
                if (GetBool(state.boolName))
                {
                    current = state;
                    stateTime = 0f;
                    foreach (StateMachineBehaviour behaviour in state.behaviours)
                    {
                        behaviour.OnStateEnter(this, new AnimatorStateInfo(), 0);
                    }
                    return;
                }
            }
        }
    }
}
