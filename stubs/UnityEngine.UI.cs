// Stand-in for Unity's UI, event system and scene manager: the members the game's scripts call,
// and what the host program needs to build and drive the scenes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f, 1);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Scrollbar : Behaviour
    {
        public class ScrollEvent : UnityEvent<float> { }
        public ScrollEvent onValueChanged = new ScrollEvent();
        float v = 1;

        /// <summary>Setting a new value raises onValueChanged.</summary>
        public float value
        {
            get => v;
            // Unlike Unity's Scrollbar, which clamps the value to the range 0 to 1, this stub
            // stores any float and fires onValueChanged only when the value differs.
            set { if (v != value) { v = value; onValueChanged.Invoke(value); } }
        }
    }

    public class RectOffset
    {
        public int left;
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }
    public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static readonly List<(Scene scene, Action build)> scenes = new List<(Scene, Action)>();
        static Scene active;
        static Scene? pending;

        /// <summary>The host registers each scene with the code that builds it.</summary>
        public static void Register(string name, int buildIndex, Action build) =>
            scenes.Add((new Scene { name = name, buildIndex = buildIndex }, build));

        public static Scene GetActiveScene() => active;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => pending = scenes.First(s => s.scene.name == sceneName).scene;
        /// <summary>
        /// Either overload throws from First when no registered scene matches, whereas Unity logs
        /// an error and loads nothing.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex) => pending = scenes.First(s => s.scene.buildIndex == sceneBuildIndex).scene;

        internal static void LoadPending()
        {
            if (pending == null) return;
            active = pending.Value;
            pending = null;
            Engine.Unload();
            Engine.building = true;
            try { scenes.First(s => s.scene.name == active.name).build(); }
            finally { Engine.building = false; }
            foreach (var root in Engine.roots.ToList()) Engine.AwakeNew(root);
        }
    }
}
