/*
 * Plays sprite clips frame by frame and leaves the drawing to subclasses through RenderSprite,
 * RenderToNull, TurnOn and TurnOff. Awake indexes the clips by name, and Play or the queue picks
 * one clip. A single coroutine then steps through that clip's frames and wakes only when the next
 * frame is due. When a finishable clip ends, the coroutine hides or clears the output by wrap mode
 * and chains to the next playable queued name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractSpriteAnimation : MonoBehaviour, IAnimationSystem {

    public bool playAutomatically = true;

    [Tooltip("If play automatically is on, this clip will play when the object is loaded.")]
    public string defaultClipName;

    [Tooltip("These animations will be played in order when the current clip is finished. If there is a default clip they will play after the default clip.")]
    [SerializeField]
    List<string> animationQueue;

    public SpriteAnimationClip[] clips;

    /// <summary>
    /// Keys are lower-cased clip names, so every lookup lower-cases its input and names match
    /// case-insensitively; if two clips lower-case to the same key, the later one in clips wins.
    /// </summary>
    Dictionary<string, SpriteAnimationClip> clipsByName;

    SpriteAnimationClip currentClip;

    public string currentClipName { get { return currentClip.name; } }

    public bool isPlaying { get { return currentClip != null; } }

    protected Coroutine animRoutine;

    /// <summary>
    /// Adds the full length of the current clip, not its remaining time, or the default clip's
    /// length when nothing plays and playAutomatically is set, plus every queued clip; each queued
    /// name must exist, since the dictionary indexer throws on a missing key. Example: a 0.4 s
    /// current clip and two queued 0.2 s clips give 0.8.
    /// </summary>
    public float totalQueueTime {
        get {
            float total = 0;
            if (currentClip != null) {
                total += currentClip.length;
            }
            else if (playAutomatically) {
                total += clipsByName[defaultClipName.ToLower()].length;
            }
            for (int i = 0; i < animationQueue.Count; i++) {
                SpriteAnimationClip clip = clipsByName[animationQueue[i].ToLower()];
                total += clip.length;
            }
            return total;
        }
    }

    void Awake() {
        clipsByName = new Dictionary<string, SpriteAnimationClip>(clips.Length);
        for (int i = 0; i < clips.Length; i++) {
            string name = clips[i].name.ToLower();
            clipsByName[name] = clips[i];
        }
    }

    /// <summary>
    /// Unity calls OnEnable before Start, so IsPlaying keeps this from restarting a default clip
    /// that OnEnable already began.
    /// </summary>
    void Start() {
        if (playAutomatically == true && !IsPlaying(defaultClipName))
        {
            Play(defaultClipName);
        }
    }

    protected virtual void OnEnable() {
        if (playAutomatically == true && HasAnimation(defaultClipName) && !IsPlaying(defaultClipName)) {
            Play(defaultClipName);
        }
    }

    protected virtual void OnDisable() {
        Stop();
    }

	public void Stop() {
		if (animRoutine != null) {
			StopCoroutine(animRoutine);
		}
		currentClip = null;
	    RenderToNull();
	}

    public void Play() {
        Play(defaultClipName);
    }

    /// <summary>
    /// Unknown or empty names are ignored and the current clip keeps running; Stop comes first so
    /// only one coroutine ever drives currentClip.
    /// </summary>
    public void Play(string clipName) {
        if (string.IsNullOrEmpty(clipName))
        {
            return;
        }

        SpriteAnimationClip newClip;

        if (clipsByName.TryGetValue(clipName.ToLower(), out newClip)) {
            Stop();
            currentClip = newClip;
            animRoutine = StartCoroutine(RunSpriteAnimation());
        }
    }

    public void PlayQueued(string clipName) {
        animationQueue.Add(clipName);
    }

    /// <summary>
    /// Pops names from the front until one matches a clip, discarding unknown names on the way; the
    /// matching name is removed as well, so each queued entry plays at most once.
    /// </summary>
    protected void PlayNextInQueue() {
        if (animationQueue.Count > 0) {
            SpriteAnimationClip clip;
            bool success = false;
            while (!success && animationQueue.Count > 0) {
                if (clipsByName.TryGetValue(animationQueue[0].ToLower(), out clip)) {
                    currentClip = clip;
                    animRoutine = StartCoroutine(RunSpriteAnimation());
                    success = true;
                }
                animationQueue.RemoveAt(0);
            }
        }
    }

    /// <summary>
    /// Each pass draws the frame for the elapsed time, then sleeps until the next frame boundary,
    /// so the loop runs once per frame change. Completion is tested before the wait, so the last
    /// frame stays up for one more wait; only Once or Clamp clips ever leave the loop, and others
    /// run until Stop.
    /// </summary>
    protected virtual IEnumerator RunSpriteAnimation() {
        bool finished = false;

		TurnOn();
		float animationStartTime = Time.time;
        while (!finished) {
			float currentTime = Time.time - animationStartTime;
            RenderSprite(currentClip.GetSpriteAtTime(currentTime));
			finished = currentClip.IsComplete(currentTime);
			yield return new WaitForSeconds(currentClip.TimeToNextFrame(currentTime));
        }

        // Once hides the renderer, ClampForever keeps the last frame drawn, and any other mode
        // that reaches here clears the sprite.
        if (currentClip.wrapMode == WrapMode.Once) {
            TurnOff();
        } else if (currentClip.wrapMode != WrapMode.ClampForever) {
            RenderToNull();
        }

        currentClip = null;
        animRoutine = null;
        PlayNextInQueue();
    }

    public bool IsPlaying(string name) {
        return currentClip != null && currentClip.name.ToLower() == name.ToLower();
    }

    public bool HasAnimation(string name) {
        return clipsByName != null && clipsByName.ContainsKey(name.ToLower());
    }

    public abstract void RenderSprite(Sprite sprite);

    public abstract void RenderToNull();

    public abstract void TurnOff();

    public abstract void TurnOn();
}
