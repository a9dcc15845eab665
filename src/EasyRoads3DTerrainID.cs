using UnityEngine;

/// <summary>
/// Easy Roads 3D Terrain ID - Assigned to neighbor terrains
/// </summary>
public class EasyRoads3DTerrainID : MonoBehaviour 
{
    /// <summary>
    /// The terrain id.
    /// </summary>
    public string terrainid;
}
