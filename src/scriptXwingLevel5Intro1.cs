/*
 * Flies an intro ship forward, drifting and rolling one way for five seconds, then reverses both
 * for two seconds before destroying it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptXwingLevel5Intro1 : MonoBehaviour
{
    public float uporDown;
    public float leftorRight;


    public scriptXwingLevel5Intro1()
    {
        uporDown = -0.001f;
        leftorRight = 5;
    }


    public IEnumerator Start()
    {

        yield return new WaitForSeconds(5);

        // Flips the drift and roll directions, so the ship curves back the other way.
        uporDown = 0.001f;
        leftorRight = -5;

        yield return new WaitForSeconds(2);

        Destroy(gameObject);

        yield break;
    }


    public void Update()
    {
        transform.Translate(0, uporDown, 10.5f * Time.deltaTime);
        transform.Rotate(0, 0, leftorRight * Time.deltaTime);
    }
    //Main function
    public void Main() { }
}
