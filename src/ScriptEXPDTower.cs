/*
 * Removes its own game object seven seconds after it starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ScriptEXPDTower : MonoBehaviour
{
    IEnumerator Start()
    {
        yield return new WaitForSeconds(7);
        DestroyObject(gameObject);
    }
}
