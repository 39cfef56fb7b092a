/*
 * Moves this object along its own forward axis at 4 units per second, independent of frame rate.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ForwardMover : MonoBehaviour
{
    public virtual void Update()
    {
        transform.Translate(Vector3.forward * Time.deltaTime * 4);
    }
    public virtual void Main()
    {
    }
}
