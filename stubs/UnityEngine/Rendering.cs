// Part of a stand-in for the Unity engine: renderers, materials, textures, GUI, camera and raycasts. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        readonly Color[] pixels;
        public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
        /// <summary>
        /// A row-major index with no bounds handling. An x past the width writes into the next row,
        /// and coordinates outside the array throw. Unity instead clamps or repeats them according
        /// to the texture's wrap mode.
        /// </summary>
        public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
        public void Apply() { }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public Texture mainTexture;
        public Vector2 mainTextureOffset;

        public Material(string name) { this.name = name; color = Color.white; }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            colors = new Dictionary<string, Color>(source.colors);
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
        }

        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetColor(string propertyName, Color color) { colors[propertyName] = color; }
        public Color GetColor(string propertyName) { return colors.TryGetValue(propertyName, out Color c) ? c : Color.white; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material[] sharedMaterials = new Material[0];
        [System.NonSerialized] bool ownMaterial;

        public Material sharedMaterial
        {
            get { return sharedMaterials.Length > 0 ? sharedMaterials[0] : null; }
            set { sharedMaterials = new[] { value }; ownMaterial = false; }
        }

        /// <summary>This renderer's own copy of its material, made on first read.</summary>
        public Material material
        {
            get
            {
                if (!ownMaterial && sharedMaterial != null) { sharedMaterials[0] = new Material(sharedMaterial); ownMaterial = true; }
                return sharedMaterial;
            }
            set { sharedMaterial = value; }
        }

        /// <summary>
        /// Unity's getter gives instantiated copies of every material, but this one returns the
        /// shared materials themselves in a new array. The setter marks them as owned, so the
        /// material property then returns the first without copying it.
        /// </summary>
        public Material[] materials
        {
            get { return (Material[])sharedMaterials.Clone(); }
            set { sharedMaterials = value; ownMaterial = true; }
        }
    }

    public enum SkinQuality { Auto = 0, Bone1 = 1, Bone2 = 2, Bone4 = 4 }

    public class SkinnedMeshRenderer : Renderer
    {
        public Transform[] bones = new Transform[0];
        public SkinQuality quality;
        public bool updateWhenOffscreen;
    }

    public static class GUI
    {
        public static int depth { get; set; }
        public static Color color { get; set; } = Color.white;
        public static void DrawTexture(Rect position, Texture image) { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class MeshCollider : Collider { }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
    }

    /// <summary>An orthographic camera looking along +z.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float aspect = (float)Screen.width / Screen.height;
            Vector3 p = transform.position;
            p.x += (position.x / Screen.width - 0.5f) * 2 * orthographicSize * aspect;
            p.y += (position.y / Screen.height - 0.5f) * 2 * orthographicSize;
            return new Ray(p, Vector3.forward);
        }
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active collider whose box (its position and scale) the ray along +z crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            bool hit = false;
            foreach (Collider c in (Collider[])Object.FindObjectsOfType(typeof(Collider)))
            {
                Vector3 centre = c.transform.position, half = c.transform.localScale * 0.5f;
                float distance = centre.z - half.z - ray.origin.z;
                // The hit test uses only the ray's origin and each collider's transform box. It
                // ignores the direction and mesh geometry that Unity's raycast uses.
                if (!c.enabled || System.Math.Abs(ray.origin.x - centre.x) > System.Math.Abs(half.x)
                    || System.Math.Abs(ray.origin.y - centre.y) > System.Math.Abs(half.y) || centre.z + half.z < ray.origin.z) continue;
                if (distance < 0) distance = 0;
                if (hit && distance >= hitInfo.distance) continue;
                hit = true;
                hitInfo.collider = c;
                hitInfo.distance = distance;
                hitInfo.point = ray.origin + ray.direction * distance;
            }
            return hit;
        }
    }
}
