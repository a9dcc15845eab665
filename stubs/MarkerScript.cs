// Stand-in for the road tool's marker: only the surface settings that SurfaceScript reads.
using UnityEngine;

public class MarkerScript : MonoBehaviour
{
	public RoadObjectScript objectScript;
}

public class RoadObjectScript
{
	public int materialType;
	public float surfaceOpacity;
}
