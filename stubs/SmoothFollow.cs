// Stand-in for Unity's SmoothFollow camera script: with no camera to move here, only enabled matters.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
}
