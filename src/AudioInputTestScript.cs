/*
 * Pressing D plays the "DealCard" sound and pressing F plays "FlipCard", finding a SoundManager in
 * the scene on each key press.
 */
using UnityEngine;

public class AudioInputTestScript : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.D))
        {
            FindObjectOfType<SoundManager>().Play("DealCard");
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            FindObjectOfType<SoundManager>().Play("FlipCard");
        }
    }
}
