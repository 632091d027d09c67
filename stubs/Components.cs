/*
 * Stands in for the Unity engine so that the game's scripts run outside it: the engine's own
 * components, assets, UI and event types that the scripts use. Nothing is drawn: each keeps the
 * values that the scripts set, for the start to print.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor;

        // The camera of the object tagged "MainCamera".
        public static Camera main => GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>();

        public Ray ScreenPointToRay(Vector3 pos) => new Ray();
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameterValues = new Dictionary<string, object>();

        // The values set so far, by parameter name.
        public IReadOnlyDictionary<string, object> values => parameterValues;

        public void SetFloat(string name, float value) => parameterValues[name] = value;
        public void SetFloat(string name, float value, float dampTime, float deltaTime) => parameterValues[name] = value;
        public void SetBool(string name, bool value) => parameterValues[name] = value;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public class LineRenderer : Renderer
    {
        readonly Vector3[] positions = new Vector3[2];
        public Color startColor = Color.white;
        public Color endColor = Color.white;

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class Collider : Component
    {
    }

    public class Texture2D : Object
    {
        public int width, height;

        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
            new Sprite { texture = texture };
    }

    public enum CursorMode { Auto }

    public enum CursorLockMode { None }

    public static class Cursor
    {
        public static CursorLockMode lockState;

        // The cursor's texture, null for the system's arrow.
        public static Texture2D texture { get; private set; }

        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => Cursor.texture = texture;
    }
}

namespace UnityEngine.AI
{
    // Walks its object in a straight line to the destination at speed units a second.
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        Vector3 destination;
        bool walking;

        // The motion of the last frame; zero while it stands.
        public Vector3 velocity { get; private set; }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            walking = true;
            return true;
        }

        void Update()
        {
            Vector3 way = destination - transform.position;
            if (walking && way.magnitude > speed * Time.deltaTime)
            {
                velocity = way * (speed / way.magnitude);
                transform.position += velocity * Time.deltaTime;
                return;
            }
            if (walking)
            {
                transform.position = destination;
            }
            walking = false;
            velocity = Vector3.zero;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
        public Color color = Color.white;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.EventSystems
{
    public class EventTrigger : MonoBehaviour
    {
    }

    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}

// Namespaces that scripts import without using anything in them.
namespace UnityEngine.Events { class Placeholder { } }
namespace UnityEngine.UIElements { class Placeholder { } }
namespace UnityEngine.Video { class Placeholder { } }
