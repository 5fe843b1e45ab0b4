// Stand-in for 2D Toolkit: a small working replacement written from the scripts' calls. A sprite
// records the name of the sprite shown and its colour, a text mesh its text, and a button, tapped
// while enabled, sends its message (with its argument, if it has one) to its target object.
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class tk2dSprite : MonoBehaviour
{
	public string spriteName;
	public Color color = new Color(1, 1, 1, 1);

	public void SetSprite(string name) { spriteName = name; }
}

[RequireComponent(typeof(Renderer))]
public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	public object messageArgument;

	/// <summary>The engine's message for a tap released over the object.</summary>
	void OnMouseUpAsButton()
	{
		if (enabled)
		{
			targetObject.SendMessage(messageName, messageArgument);
		}
	}
}
