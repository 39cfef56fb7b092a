/*
 * Stores mesh data (triangles, vertices, colors, UVs, index start) with a parent and pose, which
 * SetData fills from a BTDstruct.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class BTD : MonoBehaviour
{
	public int[] tris;
	public Vector3[] verts;
	public Color[] cols;
	public int idxStart;
	public Vector2[] uvs;
	public Transform parent;
	public Vector3 position;
	public Quaternion rotation;
	public BTDstruct BTDdata;
	public virtual void Awake()
    {
    }
	
	/// <summary>
	/// Arrays are shared by reference with the struct, and BTDdata is left unchanged.
	/// </summary>
	public virtual void SetData(BTDstruct btd)
    {
        tris = btd.tris;
        verts = btd.verts;
        cols = btd.cols;
        idxStart = btd.idxStart;
        uvs = btd.uvs;
        parent = btd.parent;
        position = btd.position;
        rotation = btd.rotation;
    }
	public virtual void GoToParent()
    {
    }
	public virtual void Main()
    {
    }
}
