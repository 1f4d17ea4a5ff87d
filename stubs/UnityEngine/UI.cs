// Stand-in for Unity's UI, event system, events and scene manager.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour, IPointerClickHandler
    {
        public bool interactable = true;
        public UnityEvent onClick = new UnityEvent();

        public void OnPointerClick(PointerEventData eventData)
        {
            // Any pointer button clicks here, since eventData is ignored; Unity's Button reacts
            // only to the left one.
            if (interactable) onClick.Invoke();
        }
    }
}

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        Action listeners;
        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public Vector2 position;
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host registers one builder a scene index.</summary>
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();

        /// <summary>Drops the scene's objects, but those kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            // Unlike Unity, which loads a scene by LoadScene only in the next frame, this swaps
            // the scene at once, inside the call.
            GameObject.scene.RemoveAll(g => !Object.kept.Contains(g.transform.root.gameObject));
            builders[sceneBuildIndex]();
        }
    }
}
