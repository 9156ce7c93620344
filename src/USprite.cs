/*
 * Measures a sprite's untrimmed size with its scale applied, and plays the sound named in each
 * animation event.
 */
using UnityEngine;

public class USprite
{
	public static Vector2 GetSize(tk2dSprite sprite)
	{
		var def = sprite.GetCurrentSpriteDef();
		var size = def.GetUntrimmedBounds().size;
		size.x *= sprite.scale.x;
		size.y *= sprite.scale.y;
		return size;
	}
	
	public static void AttachSoundTrigger(tk2dSpriteAnimator spriteAnimator)
	{
		spriteAnimator.AnimationEventTriggered += (animator, clip, frameIndex) => {
			// The frame's event text is used as the sound name, and frames with empty text play
			// nothing.
			var soundName = clip.frames[frameIndex].eventInfo;
			if(!string.IsNullOrEmpty(soundName)) {
				SoundManager.PlaySound(soundName);
			}
		};
	}
}
