// Stand-in for the Unity engine's components (not rebuilt): camera rays, colliders and raycasts,
// sprites, text, animation, character movement, GUI textures and audio, each doing its plain work
// with no rendering; audio prints what it is asked to play.
using System;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Only the orthographic projection is modelled.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        static float Aspect => (float)Screen.width / Screen.height;

        /// <summary>
        /// Every camera projects orthographically here, unlike Unity, where a camera is perspective
        /// by default and only projects this way when orthographic is set.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 position)
        {
            float right = (position.x / Screen.width * 2 - 1) * orthographicSize * Aspect;
            float up = (position.y / Screen.height * 2 - 1) * orthographicSize;
            return new Ray(transform.position + transform.right * right + transform.up * up, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((local.x / (orthographicSize * Aspect) + 1) / 2 * Screen.width,
                               (local.y / orthographicSize + 1) / 2 * Screen.height, local.z);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest enabled collider of an active object within distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
        {
            hitInfo = default;
            float nearest = distance;
            var colliders = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>());
            foreach (var collider in colliders.Where(c => c.enabled))
            {
                if (collider.Hit(ray, out float at) && at <= nearest)
                {
                    nearest = at;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider;
        }
    }

    public abstract class Collider : Behaviour
    {
        internal abstract bool Hit(Ray ray, out float distance);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero, size = Vector3.one;

        /// <summary>Slab test in the box's own space; rays that start inside it miss.</summary>
        internal override bool Hit(Ray ray, out float distance)
        {
            var start = transform.InverseTransformPoint(ray.origin) - center;
            var step = transform.InverseTransformPoint(ray.origin + ray.direction) - center - start;
            float[] from = { start.x, start.y, start.z }, along = { step.x, step.y, step.z }, half = { size.x / 2, size.y / 2, size.z / 2 };
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (MathF.Abs(along[i]) < 1e-8f)
                {
                    if (MathF.Abs(from[i]) > half[i]) far = float.NegativeInfinity;
                    continue;
                }
                float t1 = (-half[i] - from[i]) / along[i], t2 = (half[i] - from[i]) / along[i];
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            distance = near;
            return near <= far && near >= 0;
        }
    }

    public class Renderer : Component { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Sprite : Object { }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip last asked for.</summary>
        public string playing { get; private set; }

        public bool Play(string animation)
        {
            // This always returns true, unlike Unity, which returns false when no such clip can be
            // played.
            playing = animation;
            return true;
        }
    }

    public class CharacterController : Component
    {
        /// <summary>
        /// The motion is added straight to the position with no collision or sliding, unlike
        /// Unity's CharacterController.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    /// <summary>Its transform's x and y are a viewport position; pixelInset is in pixels from there.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public bool HitTest(Vector3 screenPosition)
        {
            var at = transform.position;
            return new Rect(at.x * Screen.width + pixelInset.x, at.y * Screen.height + pixelInset.y,
                            pixelInset.width, pixelInset.height).Contains(screenPosition);
        }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop, unlike Unity, where it goes false once a clip ends.
            isPlaying = true;
            Engine.Print($"audio: Play {clip?.name} on {name}");
        }

        public void Stop()
        {
            isPlaying = false;
            Engine.Print($"audio: Stop {clip?.name} on {name}");
        }

        public void PlayOneShot(AudioClip clip) => Engine.Print($"audio: PlayOneShot {clip?.name} on {name}");
    }
}
