// Stand-in for Unity's UI, event system and scene loading: only the members the scripts call.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = Color.white;
    }

    public sealed class Text : Graphic
    {
        public string text { get; set; } = string.Empty;
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite { get; set; }
        public bool raycastTarget { get; set; } = true;
    }

    public class Selectable : Behaviour
    {
        public bool interactable { get; set; } = true;
    }

    public sealed class Button : Selectable { }

    public sealed class Toggle : Selectable
    {
        public bool isOn { get; set; }
    }

    public sealed class InputField : Selectable
    {
        internal static InputField focused, pendingFocus;
        Text placeholderText;

        public string text { get; set; } = string.Empty;
        public bool isFocused => ReferenceEquals(focused, this);

        // As in Unity, the field has focus from the next frame.
        public void Select() => pendingFocus = this;

        public Graphic placeholder
        {
            get
            {
                if (placeholderText is null)
                {
                    GameObject holder = new GameObject("Placeholder");
                    holder.transform.SetParent(transform);
                    placeholderText = holder.AddComponent<Text>();
                }
                return placeholderText;
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        public GameObject pointerDrag { get; set; }
    }

    public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // At the end of the frame every object not kept by DontDestroyOnLoad goes and the scene is
        // built as the example registers it.
        public static void LoadScene(string sceneName) => StandIn.pendingScene = sceneName;
    }
}

namespace UnityEngine.Advertisements
{
    // Stand-in for the ad service: it plays no ad.
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        internal static bool ready;

        public static void Initialize(string gameId, bool testMode) => ready = true;
        public static bool IsReady(string placementId) => ready;
        public static void Show(string placementId, ShowOptions options) => options.resultCallback?.Invoke(ShowResult.Finished);
    }
}

namespace UnityEngine.Purchasing
{
    // Stand-in for the store: it answers unpaid. Nothing in a run completes a purchase; only a
    // test's own call makes a Product to hand to a purchase callback.
    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        internal Product(string id) { definition = new ProductDefinition { id = id }; }
        public ProductDefinition definition { get; }
    }
}
