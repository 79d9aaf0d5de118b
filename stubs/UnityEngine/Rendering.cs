// Stand-in for the Unity engine: cameras do the real projection math; meshes, renderers, materials, textures,
// shaders, render settings and particle systems only hold what is set on them. Nothing is drawn.
using System;

namespace UnityEngine
{
    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; set; }

        public Vector3 direction { get; set; }
    }

    public class Camera : Behaviour
    {
        internal const float NEAR_CLIP = 0.3f;

        public float fov { get; set; } = 60f;

        public float aspect { get; set; } = (float)Screen.width / Screen.height;

        // An orthographic camera (NGUI's) sees orthographicSize units above and below its centre.
        public bool orthographic { get; set; }

        public float orthographicSize { get; set; } = 5f;

        // The scene's first enabled camera.
        public static Camera mainCamera
        {
            // Unlike Unity's Camera.main, no MainCamera tag is needed: any enabled camera on an
            // active object qualifies.
            get { return Engine.FindAll<Camera>().Find(c => c.enabled && c.gameObject.activeInHierarchy); }
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float halfHeight = HalfHeight(local.z);
            float halfWidth = halfHeight * aspect;
            return new Vector3(0.5f + local.x / (2f * halfWidth), 0.5f + local.y / (2f * halfHeight), local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float halfHeight = HalfHeight(position.z);
            float halfWidth = halfHeight * aspect;
            Vector3 local = new Vector3((position.x - 0.5f) * 2f * halfWidth, (position.y - 0.5f) * 2f * halfHeight, position.z);
            return transform.position + transform.rotation * local;
        }

        // Half the height that the camera sees at a depth.
        private float HalfHeight(float depth)
        {
            return orthographic ? orthographicSize : (float)Math.Tan(fov * 0.5f * Mathf.Deg2Rad) * depth;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, NEAR_CLIP));
            // Unity starts the ray on the near plane; this stub starts it at the camera's
            // position, so with an orthographic camera rays fan out instead of running parallel to
            // the view direction.
            return new Ray(transform.position, near - transform.position);
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices { get; set; }

        public Vector2[] uv { get; set; }

        public Color32[] colors32 { get; set; }

        public int[] triangles { get; set; }

        public void Clear()
        {
            vertices = new Vector3[0];
            uv = new Vector2[0];
            colors32 = new Color32[0];
            triangles = new int[0];
        }
    }

    public class MeshFilter : Component
    {
        private Mesh ownMesh;

        // As in Unity, reading the mesh makes one when there is none.
        public Mesh mesh
        {
            get
            {
                if (ownMesh == null)
                {
                    ownMesh = new Mesh();
                }
                return ownMesh;
            }
            set { ownMesh = value; }
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        /// <summary>
        /// In Unity, reading material gives a per-renderer copy of sharedMaterial; here the two are
        /// unrelated stored values.
        /// </summary>
        public Material material { get; set; }

        public Material sharedMaterial { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
        private readonly System.Collections.Generic.Dictionary<string, float> floats = new System.Collections.Generic.Dictionary<string, float>();

        public void SetFloat(string propertyName, float value)
        {
            floats[propertyName] = value;
        }
    }

    public class Shader : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
    }

    public class RenderSettings : Object
    {
        public static Color fogColor { get; set; }

        public static Material skybox { get; set; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; set; }
    }
}
