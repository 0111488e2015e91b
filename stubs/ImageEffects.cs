// Stand-in for the camera image effects Blur and GrayscaleEffect: nothing is rendered, so each is a
// script whose enabled flag is all there is.
using UnityEngine;

public class Blur : MonoBehaviour { }

public class GrayscaleEffect : MonoBehaviour { }
