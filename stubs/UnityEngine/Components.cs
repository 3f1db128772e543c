// Stand-in for the Unity engine's components and assets that the game's scripts use: physics
// (Rigidbody, Collider, MeshCollider, Collision), sound, animation, meshes, materials, the
// WaitForSeconds yield and two editor attributes. They keep the state that is set; nothing is
// simulated, played or drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        // The last clip that PlayOneShot started, for the host to show.
        public AudioClip lastOneShot { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip, float volumeScale) => lastOneShot = clip;
    }

    public class Animator : Behaviour
    {
        // The state that Play last named, for the host to show.
        public string state { get; private set; }

        public void Play(string stateName) => state = stateName;
    }

    public class Mesh : Object
    {
        readonly List<int[]> subMeshes = new List<int[]>();
        public Vector3[] normals = new Vector3[0];
        public int subMeshCount => subMeshes.Count;
        public int[] GetTriangles(int submesh) => (int[])subMeshes[submesh].Clone();

        public void SetTriangles(int[] triangles, int submesh)
        {
            while (subMeshes.Count <= submesh) subMeshes.Add(new int[0]);
            subMeshes[submesh] = (int[])triangles.Clone();
        }
    }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Material : Object
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class ExecuteInEditMode : Attribute
    {
    }

    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
