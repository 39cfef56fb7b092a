/*
 * Serializable asset holding only a material reference and two boolean settings.
 */
using UnityEngine;
using Boo.Lang;

[System.Serializable]
public class BTShader : ScriptableObject
{
    public Material mat;
    public bool combineBump;
    public bool bakeColorsToVertex;
}
