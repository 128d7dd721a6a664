/*
 * Start hides the linked panel. A click on this object, when playCombate is set, first enters the
 * game through SceneChange. It then shows the panel and hides itself, so each click moves one
 * tutorial step forward.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class NextTutorial : MonoBehaviour, IPointerClickHandler
{
    public GameObject panel;
    public bool playCombate;

    void Start()
    {
        if (panel != null)
        {
            panel.SetActive(false);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (playCombate)
        {
            SceneChange.instance.EnterGame();
        }

        if (panel != null)
        {
            panel.SetActive(true);
        }
        gameObject.SetActive(false);
    }
}
