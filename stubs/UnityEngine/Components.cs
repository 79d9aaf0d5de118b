// Stand-in for the Unity engine: audio, colliders and the Android Java bridge only hold what is set on them;
// nothing is played or called on a device.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }

        public bool isPlaying { get; private set; }

        // A disabled source plays nothing, as in Unity.
        public void Play()
        {
            if (enabled)
            {
                isPlaying = true;
            }
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
