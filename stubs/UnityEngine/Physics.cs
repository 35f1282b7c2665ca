// Stand-in for the Unity engine: vectors, colours, an orthographic camera and box raycasts. No rendering.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x; this.y = y; this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Prints the floats unrounded, where Unity's Vector3.ToString rounds each component to a
        /// few decimals.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color red { get { return new Color(1, 0, 0); } }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color blue { get { return new Color(0, 0, 1); } }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public class Camera : Component
    {
        // Orthographic, looking along +z: the screen point moves the ray's start from the camera.
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray { origin = transform.position + new Vector3(position.x, position.y, 0), direction = new Vector3(0, 0, 1) };
        }
    }

    public class Collider : Component { }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // Nearest active box, axis-aligned around its object, on a layer of the mask, within the distance.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            float best = maxDistance;
            foreach (GameObject go in Engine.objects.Where(o => o.activeSelf && (layerMask & (1 << o.layer)) != 0))
            {
                BoxCollider box = go.GetComponent<BoxCollider>();
                Vector3 p = go.transform.position;
                if (box == null || Math.Abs(ray.origin.x - p.x) > box.size.x / 2 || Math.Abs(ray.origin.y - p.y) > box.size.y / 2) continue;
                float d = p.z - box.size.z / 2 - ray.origin.z;
                if (d >= 0 && d <= best)
                {
                    best = d;
                    hitInfo.collider = box;
                }
            }
            return hitInfo.collider != null;
        }
    }
}
