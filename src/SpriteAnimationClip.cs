/*
 * Holds one animation's sprites and timing and answers the time queries AbstractSpriteAnimation
 * needs: which sprite shows at a given time, how long until the frame changes, and whether the
 * clip is done. Time is scaled by speed and wrapped by wrapMode, and optional holds pad the span
 * before the first frame and after the last.
 */
using UnityEngine;

[System.Serializable]
public class SpriteAnimationClip {

    public string name;

	public float speed = 1.0f;

	public enum FrameChangeMode{
		Framerate,
		Interval
	}

    [SerializeField]
	FrameChangeMode m_FrameChangeMode = FrameChangeMode.Framerate;

	public float frameRate = 25.0f;

	public float m_IntervalBetweenFrames = 0.1f;

    [SerializeField]
    float _holdOnStartTime = 0.0f;

    [SerializeField]
    float _holdAtEndTime = 0.0f;

    [SerializeField]
    Sprite[] sprites;

    public WrapMode wrapMode = WrapMode.ClampForever;

    public SpriteAnimationClip() {
        speed = 1.0f;
        frameRate = 25.0f;
    }

	public FrameChangeMode frameChangeMode {get {return m_FrameChangeMode;}}

    public float holdOnStartTime { get { return _holdOnStartTime; } }

	public float holdAtEndTime { get { return _holdAtEndTime; } }

	/// <summary>
	/// Includes both holds: 10 sprites at 25 fps with holds of 0.1 and 0.2 give 0.4 + 0.3 = 0.7 s.
	/// </summary>
	public float length {
		get {
			if(frameChangeMode == FrameChangeMode.Framerate) {
				if( frameRate <= 0.0f) {
					return 0.0f;
				} else {
					return ((float)sprites.Length) / frameRate + _holdOnStartTime + _holdAtEndTime;
				}
			} else {
				return sprites.Length * m_IntervalBetweenFrames + _holdOnStartTime + _holdAtEndTime;
			}
		}
		// Removes the holds, floors the rest at 0 and spreads it over the sprites for both modes:
		// setting 0.7 with 0.3 of holds and 10 sprites gives 25 fps and a 0.04 s interval.
		set{
			var length = value - (_holdOnStartTime + _holdAtEndTime);
			length = Mathf.Max (length, 0);
			frameRate = sprites.Length / length;
			m_IntervalBetweenFrames = length / sprites.Length;
		}
	}

	public float interval {	get {
			if(frameChangeMode == FrameChangeMode.Framerate) {
				if( frameRate <= 0.0f) {
					return 0.0f;
				} else {
					return 1.0f / frameRate;
				}
			} else {
				return  m_IntervalBetweenFrames;
			}
		} 
	}

    /// <summary>
    /// During the start hold the index goes negative, and past the last frame it overshoots, so the
    /// clamp shows the first and last sprite there. Example at 25 fps, speed 1, start hold 0.1 and
    /// t 0.22: 0.12 * 25 floors to index 3.
    /// </summary>
    public Sprite GetSpriteAtTime(float t) {
        float scaledTime = WrapTime(t * speed);
		scaledTime -= holdOnStartTime;

		int index;
		if(frameChangeMode == FrameChangeMode.Framerate) {
			index = Mathf.FloorToInt(frameRate * scaledTime);
		} else {
			index = Mathf.FloorToInt(scaledTime / m_IntervalBetweenFrames);
		}

		index = Mathf.Clamp(index, 0, sprites.Length - 1);

        return sprites[index];
    }

    /// <summary>
    /// During the start hold it waits out the hold, inside the end hold it waits until length, and
    /// otherwise it waits to the next frame boundary. Example: interval 0.04, hold 0.1 and time
    /// 0.23 give 0.04 - Repeat(0.13, 0.04) = 0.03; dividing by speed turns clip time into real
    /// time.
    /// </summary>
    public float TimeToNextFrame(float currentTime) {
        float normalisedTime = WrapTime(currentTime * speed);
        float timeToNextFrame;

        if (normalisedTime < _holdOnStartTime) {
            timeToNextFrame = _holdOnStartTime - normalisedTime;
        } else if (normalisedTime > length - _holdAtEndTime) {
            timeToNextFrame = length - normalisedTime;
        } else {
            timeToNextFrame = interval - Mathf.Repeat(normalisedTime - _holdOnStartTime, interval);
        }

        return timeToNextFrame / speed;
    }

    protected float WrapTime(float t) {
        float returnTime = t;

        if (wrapMode == WrapMode.Loop) {
            returnTime = Mathf.Repeat(t, length);
        } else if (wrapMode == WrapMode.PingPong) {
            returnTime = Mathf.PingPong(t, length);
        } else if (wrapMode == WrapMode.ClampForever) {
            returnTime = Mathf.Clamp(t, 0.0f, length);
        } else if (t > length) {
            returnTime = 0.0f;
        }

        return returnTime;
    }

    /// <summary>
    /// Only Once and Clamp report completion, so Loop, PingPong and ClampForever clips run in
    /// AbstractSpriteAnimation until they are stopped.
    /// </summary>
    public bool IsComplete(float t) {
        bool complete = false;

        if (wrapMode == WrapMode.Once | wrapMode == WrapMode.Clamp) {
            complete = t * speed > length;
        }

        return complete;
    }
}
