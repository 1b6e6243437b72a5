// Stand-in for 2D Toolkit (tk2d): text meshes and sprites keep what they are given (nothing is
// drawn); tk2dUIItem turns a finger's tap into the message that its scene wires it to.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    /// <summary>The text last committed for drawing.</summary>
    public string committed = "";
    public void Commit() { committed = text; }
}

public class tk2dSprite : MonoBehaviour
{
    public Color color = new Color(1, 1, 1, 1);
    /// <summary>The sprite last set, to read back.</summary>
    public string spriteName;
    public void SetSprite(string name) { spriteName = name; }
}

public class tk2dUIItem : MonoBehaviour
{
    /// <summary>Host: the object and method that a tap on this item calls, as a scene sets them.</summary>
    public GameObject target;
    public string method;

    /// <summary>Host: a finger's tap. False where nothing happened (inactive, or its collider off).</summary>
    public bool Click()
    {
        Collider box = GetComponent<Collider>();
        if (!gameObject.activeInHierarchy || (box != null && !box.enabled)) return false;
        target.SendMessage(method, this);
        return true;
    }
}
