// Stand-in for the Wwise sound engine's Unity types (AK.Wwise): each has a name, and each call
// prints one line instead of playing a sound. It is not Wwise.
using UnityEngine;

namespace AK.Wwise
{
    public class BaseType
    {
        public string Name;
        public BaseType(string name) { Name = name; }
    }

    public class Event : BaseType
    {
        public Event(string name) : base(name) { }
        public void Post(GameObject gameObject) => Engine.Print($"Wwise: event {Name} posted on {gameObject.name}");
    }

    public class Switch : BaseType
    {
        public Switch(string name) : base(name) { }
        public void SetValue(GameObject gameObject) => Engine.Print($"Wwise: switch {Name} set on {gameObject.name}");
    }

    public class State : BaseType
    {
        public State(string name) : base(name) { }
        public void SetValue() => Engine.Print($"Wwise: state {Name} set");
    }

    public class AuxBus : BaseType
    {
        public AuxBus(string name) : base(name) { }
    }
}
