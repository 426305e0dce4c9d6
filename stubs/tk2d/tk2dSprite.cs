// Stand-in for 2D Toolkit's tk2dSprite, a sprite renderer: nothing is drawn; it holds its scale.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
    public Vector3 scale = Vector3.one;
}
