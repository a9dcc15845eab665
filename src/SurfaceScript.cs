/*
 * When the scene starts, it gives this mesh a copy of the opaque or alpha surface material, picked
 * by the parent marker's materialType, with alpha set to that marker's surfaceOpacity.
 */
using UnityEngine;
 
public class SurfaceScript : MonoBehaviour {
	void  Start ()
	{
		Material surfaceMat;
		if (transform.parent.GetComponent<MarkerScript>().objectScript.materialType == 0)
		{
			surfaceMat = Instantiate( Resources.Load("surfaceMaterial", typeof(Material))) as Material;
		}
		else
		{
			surfaceMat = Instantiate( Resources.Load("surfaceAlphaMaterial", typeof(Material))) as Material;
		}
		Color surfaceColor =  surfaceMat.color;
		surfaceColor.a = transform.parent.GetComponent<MarkerScript>().objectScript.surfaceOpacity;
		surfaceMat.color = surfaceColor;
		
		gameObject.GetComponent<MeshRenderer>().sharedMaterial = surfaceMat;
	}
}
