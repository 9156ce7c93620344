// Stand-in for 2D Toolkit's tk2dTextMesh: nothing is drawn; it keeps its text and color (the host
// prints the texts of the active ones as what the screen says).
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public Color color = Color.white;
}
