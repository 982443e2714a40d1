// Stand-in for EasyFontTextMesh, a text renderer, which is not rebuilt: it keeps the text and size it shows.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string Text = "";
	public float Size;
}
