// Stand-in for the Unity engine's AudioClip and AudioSource (no sound device here: each play and stop is logged), and its plain Light, Collider and Collision.
namespace UnityEngine {
  public class AudioClip : Object {
  }

  public class AudioSource : Behaviour {
    public bool playOnAwake = true;
    public bool loop;
    public float pitch = 1f;
    public float volume = 1f;
    public AudioClip clip;
    public float minDistance = 1f;
    public float maxDistance = 500f;

    public bool isPlaying { get; private set; }

    public void Play() {
      isPlaying = true;
      Log("plays", clip, volume);
    }

    public void PlayOneShot(AudioClip clip, float volumeScale) {
      Log("plays once", clip, volume * volumeScale);
    }

    public void Stop() {
      isPlaying = false;
      Log("stops", clip, volume);
    }

    private void Log(string what, AudioClip clip, float volume) {
      Debug.Log("[Audio] " + name + " " + what + " " + (clip ? clip.name : "nothing") + " at volume " + volume + ", pitch " + pitch + (loop ? ", looped" : ""));
    }
  }

  public class Light : Behaviour {
  }

  public class Collider : Component {
  }

  public class Collision {
  }
}
