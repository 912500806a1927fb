// A stand-in for the Unity engine, written from this project's calls: the built-in components,
// the UI and the attributes that the scripts use. Nothing is drawn or animated: each component
// holds its state, and ToString shows what a player would see of it.
using System;
using System.Linq;

namespace UnityEngine {

    /// <summary>
    /// Camera.main is the first active camera tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour {
        public float orthographicSize = 5;
        public float aspect = 1;
        public int pixelHeight;

        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault();
    }

    public class RectTransform : Component {
        public Vector2 pivot;

        public override string ToString() { return $"RectTransform pivot {pivot}"; }
    }

    public class LineRenderer : Component {
        public Color startColor, endColor;
        public float startWidth, endWidth;
        Vector3[] mPositions = new Vector3[0];

        public void SetPositions(Vector3[] _positions) { mPositions = (Vector3[])_positions.Clone(); }

        public override string ToString() {
            return $"LineRenderer {string.Join(" ", mPositions)} color {startColor} to {endColor} width {startWidth} to {endWidth}";
        }
    }

    /// <summary>
    /// There are no clips: the last trigger set is recorded.
    /// </summary>
    public class Animator : Behaviour {
        string mTrigger;

        public void SetTrigger(string _name) { mTrigger = _name; }

        public override string ToString() { return $"Animator trigger {mTrigger}"; }
    }

    /// <summary>
    /// An axis-aligned box of size around the object's position.
    /// </summary>
    public class BoxCollider2D : Behaviour {
        public Vector2 size = new Vector2(1, 1);

        public override string ToString() { return $"BoxCollider2D {(enabled ? "on" : "off")}"; }
    }

    public class Collision2D {
        public GameObject gameObject { get; internal set; }
    }

    public class WaitForSeconds {
        internal readonly float seconds;

        public WaitForSeconds(float _seconds) { seconds = _seconds; }
    }

    public class RangeAttribute : Attribute {
        public RangeAttribute(float _min, float _max) { }
    }

    public class TooltipAttribute : Attribute {
        public TooltipAttribute(string _tooltip) { }
    }

    public class AddComponentMenu : Attribute {
        public AddComponentMenu(string _menuName, int _order) { }
    }

    public class RequireComponent : Attribute {
        public RequireComponent(Type _type) { }
    }
}

namespace UnityEngine.UI {

    public struct ColorBlock {
        public Color normalColor, highlightedColor;
    }

    public class Button : Behaviour {
        public class ButtonClickedEvent {
            Action mListeners;

            public void AddListener(Action _listener) { mListeners += _listener; }

            public void Invoke() { mListeners?.Invoke(); }
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        public ColorBlock colors;

        public override string ToString() { return $"Button normal {colors.normalColor} highlighted {colors.highlightedColor}"; }
    }

    public class Text : Behaviour {
        public string text = "";
        float mFrom = 1, mTo = 1, mStart, mDuration;

        /// <summary>
        /// Fades the alpha to _alpha over _duration seconds.
        /// </summary>
        public void CrossFadeAlpha(float _alpha, float _duration, bool _ignoreTimeScale) {
            mFrom = Alpha;
            mTo = _alpha;
            mStart = Time.time;
            mDuration = _duration;
        }

        float Alpha => mDuration <= 0 ? mTo : mFrom + (mTo - mFrom) * Mathf.Clamp((Time.time - mStart) / mDuration, 0, 1);

        public override string ToString() { return $"Text \"{text}\" alpha {Alpha:0.00}"; }
    }
}
