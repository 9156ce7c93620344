/*
 * Reads a tk2d animator's position within its current clip, and returns 0 when no clip is set.
 */
using UnityEngine;

public static class tk2dAnimatorUtils
{
	public static float GetCurrentFrame(tk2dSpriteAnimator animator)
	{
		if(animator.CurrentClip != null) {
			// The result is fractional and wraps at the frame count. At 12 fps after 2 seconds
			// with 10 frames, it gives 24 % 10 = 4.
			return animator.ClipTimeSeconds * animator.ClipFps % animator.CurrentClip.frames.Length;
		}
		return 0;
	}
	
	public static float GetCurrentPos(tk2dSpriteAnimator animator)
	{
		if(animator.CurrentClip != null) {
			// Divides by the frame count to give a value in [0, 1), for example 4 of 10 frames
			// gives 0.4.
			return GetCurrentFrame(animator) / animator.CurrentClip.frames.Length;
		}
		return 0;
	}
}
