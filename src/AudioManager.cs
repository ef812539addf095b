/*
 * Plays sound effects and music clips by name through a shared one-shot source, per-clip looping
 * music sources built in Awake, or registered sources found by GameObject name. Every lookup uses
 * LINQ Single, so each name must match exactly one clip or source, or an exception is thrown.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class AudioManager : MonoBehaviour {
  //Master AudioSource
  private AudioSource sfxSource;
  
  //List of AudioClips
  public List<AudioClip> soundFX = new List<AudioClip>();
  public List<AudioClip> music = new List<AudioClip>();
  
  //List of active AudioSources
  private List<AudioSource> audioSources = new List<AudioSource>();
  private List<AudioSource> musicSources = new List<AudioSource>();
  
  private void Awake() {
    // This one source serves every non-looped effect played without a source name, so each such
    // call overwrites its pitch.
    sfxSource = gameObject.AddComponent<AudioSource>();
    sfxSource.playOnAwake = false;
    
    // Each music clip gets a child object named after it, and Play and StopMusic find its source
    // by that name. The clip is only assigned when it is played looped.
    foreach (AudioClip clip in music) {
      GameObject o = new GameObject(clip.name);
      o.transform.parent = transform;
      AudioSource source = o.AddComponent<AudioSource>();
      source.playOnAwake = false;
      source.loop = true;
      musicSources.Add(source);
    }
  }
  
  public void Play(string soundName, float volumeScale, float pitch = 1f, bool looped = false, string audioSource = "") {
    // A named source always takes its clip from soundFX; music clips are only reached through the
    // looped branch with no source name.
    if (audioSource != string.Empty) {
      AudioSource source = GetSourceFromList(audioSource, false);
      source.pitch = pitch;
      
      if (looped) {
        source.loop = looped;
        source.clip = GetClipFromList(soundName, false);
        source.volume = volumeScale;
        source.Play();
      } else {
        source.PlayOneShot(GetClipFromList(soundName, false), volumeScale);
      }
    } else {
      if (looped) {
        // soundName finds both the music source and the clip in music.
        AudioSource source = GetSourceFromList(soundName, true);
        source.pitch = pitch;
        source.volume = volumeScale;
        source.clip = GetClipFromList(soundName, true);
        source.Play();
      } else {
        sfxSource.pitch = pitch;
        sfxSource.PlayOneShot(GetClipFromList(soundName, false), volumeScale);
      }
    }
  }
  
  /// <summary>
  /// Distances are applied even when the source is already registered.
  /// </summary>
  public void RegisterAudioSource(AudioSource source, float minDistance = 25f, float maxDistance = 500f) {
    source.minDistance = minDistance;
    source.maxDistance = maxDistance;
    if (!audioSources.Contains(source)) {
      audioSources.Add(source);
    }
  }
  
  public void RemoveAudioSource(AudioSource source) {
    if (audioSources.Contains(source)) {
      audioSources.Remove(source);
    }
  }
  
  public void StopMusic() {
    foreach (AudioSource source in musicSources) {
      if (source) {
        source.Stop();
      }
    }
  }
  
  public void StopMusic(string source) {
    musicSources[musicSources.IndexOf(GetSourceFromList(source, true))].Stop();
  }
  
  public void StopFX(string audioSource) {
    // An empty name stops nothing.
    if (audioSource != string.Empty) {
        AudioSource source = GetSourceFromList(audioSource, false);
        source.Stop();
    }
  }
  
  private AudioClip GetClipFromList(string name, bool isMusic) {
    if (isMusic) {
      return music.Single<AudioClip>(clip => clip.name == name);
    } else {
      return soundFX.Single<AudioClip>(clip => clip.name == name);
    }
  }
  
  private AudioSource GetSourceFromList(string name, bool isMusic) {
    if (isMusic) {
      return musicSources.Single<AudioSource>(source => source.name == name);
    } else {
      return audioSources.Single<AudioSource>(source => source.name == name);
    }
  }
}
