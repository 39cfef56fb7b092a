/*
 * Draws a fixed "Shield:" label near the screen's top-left corner, while Update does nothing.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class ShieldLabel : MonoBehaviour
{
    public virtual void Update()
    {
    }
	
	public virtual void OnGUI()
    {
        GUI.Label (new Rect (10,10, 100,20),"Shield:");
    }
    public virtual void Main()
    {
    }
}
