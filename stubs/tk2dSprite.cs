// Stand-in for the 2D Toolkit sprite: it keeps its colour and sprite id and draws nothing.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);
	public int spriteId;

	public void SetSprite (int newSpriteId)
	{
		spriteId = newSpriteId;
	}
}
