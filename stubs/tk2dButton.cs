// Stand-in for 2D Toolkit's tk2dButton: not its code; a button component that DestoryOnEnable
// enables, with nothing else called.
using UnityEngine;

public class tk2dButton : MonoBehaviour
{
}
