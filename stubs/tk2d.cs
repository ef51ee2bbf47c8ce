// Stand-in for 2D Toolkit (tk2d), a renderer: a text mesh only holds its text, and a camera anchor
// only its offset. The start's `show` prints the texts.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text = string.Empty;
}

public class tk2dCameraAnchor : MonoBehaviour
{
	public Vector2 AnchorOffsetPixels;
}
