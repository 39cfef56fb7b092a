/*
 * Moves an intro ship forward while rolling it slowly, then destroys it seven seconds after it
 * starts.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class scriptXwingLevel2Intro : MonoBehaviour
{

    public IEnumerator Start()
    {

        yield return new WaitForSeconds(7);

        Destroy(gameObject);

        yield break;
    }


    public void Update()
    {
        // Scaling by deltaTime keeps speed frame-rate independent.
        transform.Translate(0, 0, 65.5f * Time.deltaTime);
        transform.Rotate(0, 0, -5 * Time.deltaTime);
    }
	//Main function
	public void Main () {}
}
