/*
 * Component whose only method, Main, is empty, so it adds no behavior.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ScriptExplosion : MonoBehaviour
{
    public virtual void Main()
    {
    }
}
