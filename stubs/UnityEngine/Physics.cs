// Plain stand-in for the Unity engine: camera, colliders, contacts, raycasts and renderers (nothing is simulated or drawn).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize { get; set; } = 5;
        public Color backgroundColor { get; set; }

        public static Camera main
        {
            get
            {
                var cameras = PlayerLoop.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components)
                    .OfType<Camera>().Where(c => c.enabled && !c.destroyed).ToList();
                // With no camera tagged MainCamera this falls back to any enabled camera, unlike
                // Unity, where Camera.main then gives null.
                return cameras.FirstOrDefault(c => c.tag == "MainCamera") ?? cameras.FirstOrDefault();
            }
        }

        // The screen point is taken as world x/y; the ray looks down +z from far in front.
        public Ray ScreenPointToRay(Vector3 pos) => new Ray(new Vector3(pos.x, pos.y, -1000), Vector3.forward);
    }

    public static class Physics
    {
        // Hits the nearest active, enabled BoxCollider whose box (around its position) holds the ray's x/y.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float best = float.MaxValue;
            foreach (var g in PlayerLoop.objects.Where(g => g.activeInHierarchy))
                foreach (var box in g.components.OfType<BoxCollider>())
                {
                    if (!box.enabled || box.destroyed) continue;
                    var c = box.transform.position + box.center;
                    var h = box.size * 0.5f;
                    if (Math.Abs(ray.origin.x - c.x) > h.x || Math.Abs(ray.origin.y - c.y) > h.y) continue;
                    float distance = c.z - h.z - ray.origin.z;
                    if (distance < best) { best = distance; hitInfo = new RaycastHit { collider = box }; }
                }
            return hitInfo.collider is not null;
        }
    }

    public class Collider : Behaviour
    {
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class Collision
    {
        public Collision(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class Collision2D
    {
        public Collision2D(GameObject gameObject) { this.gameObject = gameObject; }
        public GameObject gameObject { get; }
    }

    public class Renderer : Component
    {
        Material _material;
        int _materialOwner;

        // Reading gives this renderer its own copy (also after Instantiate), as Unity does.
        public Material material
        {
            get
            {
                if (_materialOwner != id)
                {
                    _material = _material is null ? new Material() : new Material(_material);
                    _materialOwner = id;
                }
                return _material;
            }
            set { _material = value; _materialOwner = id; }
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = new Color(1, 1, 1, 1);
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public Material() { }

        public Material(Material source)
        {
            name = source.name;
            foreach (var kv in source.colors) colors[kv.Key] = kv.Value;
            mainTextureOffset = source.mainTextureOffset;
        }

        public Vector2 mainTextureOffset { get; set; }
        public void SetColor(string name, Color value) => colors[name] = value;
        public Color GetColor(string name) => colors.TryGetValue(name, out var c) ? c : default;
    }

    public class Sprite : Object { }

    public class Animator : Behaviour
    {
        /// <summary>
        /// The value is dropped in this stub; Unity stores it in the Animator parameter of that
        /// name.
        /// </summary>
        public void SetBool(string name, bool value) { }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
    }
}
