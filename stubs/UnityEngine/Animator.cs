// Stand-in for the Unity engine's Animator (plain own code, not the engine): no animation runs, it keeps
// the state last played and the triggers set.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        public string state;
        public float stateTime; // seconds in the state; the host may advance it
        public List<string> triggers = new List<string>(); // a List so that Instantiate gives a clone its own

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            stateTime = 0f;
        }

        public void SetTrigger(string name) { if (!triggers.Contains(name)) triggers.Add(name); }
        public void ResetTrigger(string name) { triggers.Remove(name); }
    }
}
