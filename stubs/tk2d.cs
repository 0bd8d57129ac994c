// Stand-in for 2D Toolkit's sprite and button, parts of its renderer: they keep the sprite names given.
// With no renderer or sprite collection here, Build and UpdateSpriteIds have nothing to do.
using UnityEngine;

public class tk2dSprite : MonoBehaviour {
	public string spriteName { get; private set; }

	public void SetSprite(string name) {
		spriteName = name;
	}

	public void Build() {
	}
}

public class tk2dButton : MonoBehaviour {
	public string buttonDownSprite, buttonPressedSprite, buttonUpSprite;

	public void UpdateSpriteIds() {
	}
}
