/*
 * Component storing an integer ID and a parent Transform as serialized fields.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class TopID : MonoBehaviour
{
    [UnityEngine.SerializeField]
    public int originalObjectsID;
    [UnityEngine.SerializeField]
    public Transform parent;
}
