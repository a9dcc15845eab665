using UnityEngine;

public class PathShow : MonoBehaviour {

		

	public Transform[] AllPaths;

	public Color Cgizmoz;

	void OnDrawGizmos()
	{
		Gizmos.color = Cgizmoz;
		AllPaths = transform.GetComponentsInChildren<Transform>();

		for (int i = 0; i < AllPaths.Length; i++) {

			// Index 0 is this transform itself, so lines join consecutive children only.
			if (i > 1 && AllPaths[i] != transform) {

			int pindex = i - 1;
			Gizmos.DrawLine(AllPaths[pindex].position, AllPaths[i].position);
			}
		}

	}
}
