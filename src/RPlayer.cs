/*
 * Plays one music track and up to four parallel clips. Each has its own AudioSource, added to this
 * GameObject in Start, so they can sound together. Start also sets the static Instance that other
 * scripts null-check before calling it. A Play or Stop method needs its source to exist: Start
 * must have run, and for a clip, that clip's field must have been assigned at that time.
 */
using UnityEngine;

public class RPlayer : MonoBehaviour {
    AudioSource musicsource;
    AudioSource clip1source;
    AudioSource clip2source;
    AudioSource clip3source;
    AudioSource clip4source;
    [Header("Music Clip")]
    public bool MusicPlayDefault = true;
    public AudioClip music;
    public bool MusicLoop = true;

    [Range(0f,1f)]
    public float musicvolume = 1f;

    [Header("Parallel Clip1")]
    public AudioClip ParallelClip1;
    public bool clip1loop;

    [Header("Parallel Clip2")]
    public AudioClip ParallelClip2;
    public bool clip2loop;

    [Header("Parallel Clip3")]
    public AudioClip ParallelClip3;
    public bool clip3loop;

    [Header("Parallel Clip4")]
    public AudioClip ParallelClip4;
    public bool clip4loop;
    public static RPlayer Instance;
	// Use this for initialization
	void Start () {
        Instance = this;
        musicsource = gameObject.AddComponent<AudioSource>();
        // Volume, clip and loop are copied only once here, so later changes to these fields are
        // not applied to the source.
        musicsource.volume = musicvolume;
        musicsource.clip = music;
        musicsource.loop = MusicLoop;
       
        if (MusicPlayDefault)
        {
            musicsource.Play();
        }
      
        if (ParallelClip1 != null)
        {   clip1source = gameObject.AddComponent<AudioSource>();
            clip1source.loop = clip1loop;
        }

        if (ParallelClip2 != null)
        {
            clip2source = gameObject.AddComponent<AudioSource>();
            clip2source.loop = clip2loop;
        }

        if (ParallelClip3 != null)
        {
            clip3source = gameObject.AddComponent<AudioSource>();
            clip3source.loop = clip3loop;
        }

        if (ParallelClip4 != null)
        {
            clip4source = gameObject.AddComponent<AudioSource>();
            clip4source.loop = clip4loop;
        }

    }
    public void PlayMusic()
    {
        musicsource.Play();
    }
	public void StopMusic()
	{
		musicsource.Stop ();
	}
	public void PlayClip1()
	{
		// The clip is reassigned on every call. Play restarts this source, so a repeat click cuts
		// off the previous playback of the same clip but leaves the other sources running.
		clip1source.clip = ParallelClip1;
		clip1source.Play ();
	}
	public void StopClip1()
	{
		clip1source.Stop ();
	}
	public void PlayClip2()
	{
		clip2source.clip = ParallelClip2;
		clip2source.Play ();
	}
	public void StopClip2()
	{
		clip2source.Stop ();
	}
	public void PlayClip3()
	{
		clip3source.clip = ParallelClip3;
		clip3source.Play ();
	}
	public void StopClip3()
	{
		clip3source.Stop ();
	}
	public void PlayClip4()
	{
		clip4source.clip = ParallelClip4;
		clip4source.Play ();
	}
	public void StopClip4()
	{
		clip4source.Stop ();
	}
}
