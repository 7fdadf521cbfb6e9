// Stand-in for Unity's UI and events: the members this project calls; nothing is drawn.
using UnityEngine.Events;

namespace UnityEngine.UI {
    public class Text : MonoBehaviour { public string text; }

    public class Image : MonoBehaviour { public Sprite sprite; }

    public class Button : MonoBehaviour { public UnityEvent onClick = new UnityEvent(); }
}

namespace UnityEngine.Events {
    public delegate void UnityAction();

    public class UnityEvent {
        private UnityAction _calls;

        public void AddListener(UnityAction call) { _calls += call; }
        public void RemoveAllListeners() { _calls = null; }
        public void Invoke() { _calls?.Invoke(); }
    }
}
