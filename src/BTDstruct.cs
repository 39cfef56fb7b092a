/*
 * Serializable value holding a mesh piece's triangles, vertices, colors, UVs, index start, parent
 * and pose, which BTD.SetData copies field by field.
 */
using UnityEngine;
using Boo.Lang;

//////////////////////////////////////////////////////////////
//															//
// Class: BTDstruct											//
//															//
//////////////////////////////////////////////////////////////
[System.Serializable]
public struct BTDstruct
{
	public int[] tris;
	public Vector3[] verts;
	public Color[] cols;
	public int idxStart;
	public Vector2[] uvs;
	public Transform parent;
	public Vector3 position;
	public Quaternion rotation;
}
