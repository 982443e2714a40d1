// Stand-in for 2D Toolkit ("tk2d"), a sprite and UI renderer, which is not rebuilt: the members that the
// game calls, with sprites as plain objects that log what they would draw.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour { }

public class tk2dUILayout : MonoBehaviour { }

public class tk2dSprite : MonoBehaviour
{
	public Vector3 scale = new Vector3(1, 1, 1);

	/// <summary>Makes the sprite's object and, as tk2d does, an object named "SpriteCollection" for its data.</summary>
	public static GameObject CreateFromTexture(Texture2D texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
	{
		new GameObject("SpriteCollection");
		GameObject sprite = new GameObject("Sprite");
		sprite.AddComponent<tk2dSprite>();
		Debug.Log("tk2dSprite " + region.width + " x " + region.height + " of a " + texture.width + " x " + texture.height + " texture");
		return sprite;
	}
}

public class tk2dSpriteCollectionSize
{
	public float pixelsPerMeter;
	public float orthoSize;

	public static tk2dSpriteCollectionSize Explicit(float width, float height)
	{
		return new tk2dSpriteCollectionSize();
	}
}

public static class tk2dSystem
{
	public static string CurrentPlatform = "1x";
}

public static class tk2dUITime
{
	/// <summary>Unscaled, so the UI animates while the game is paused.</summary>
	public static float deltaTime { get { return Time.unscaledDeltaTime; } }
}
