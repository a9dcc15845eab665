/*
 * Draws editor gizmo lines in the chosen colour, joining this object's descendant transforms in
 * hierarchy order and refreshing the list on each draw.
 */
using UnityEngine;

public class PathShow : MonoBehaviour {

		

	public Transform[] AllPaths;

	public Color Cgizmoz;

	void OnDrawGizmos()
	{
		Gizmos.color = Cgizmoz;
		AllPaths = transform.GetComponentsInChildren<Transform>();

		for (int i = 0; i < AllPaths.Length; i++) {

			if (i > 1 && AllPaths[i] != transform) {

			Gizmos.DrawLine(AllPaths[i - 1].position, AllPaths[i].position);
			}
		}

	}
}
