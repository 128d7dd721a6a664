/*
 * Base for draggable cards. A mouse press stores the card's screen depth and the offset from the
 * cursor to the card. Each drag frame then moves the card to the cursor plus that offset. A drag
 * runs only on the player's turn, for a non-enemy card, with prevenirArrastre off. It first stops
 * the hand and playground animations and sets isDragging.
 */
using UnityEngine;
using UnityEngine.Rendering;

public abstract class CardController : MonoBehaviour
{
    public bool isOnHand;
    public GameObject foilObj;
    public GameObject windowObj;
    public bool isEnemyCard;
    Quaternion initRot;

    protected Vector3 screenPoint;
    protected Vector3 offset;
    protected bool isDragging;

    [Header("Debug")]
    public bool prevenirArrastre;

    protected virtual void Awake()
    {
        initRot = transform.rotation;
    }

    public void SetStencil(int value)
    {
        // The foil and the window take the stencil reference, as StencilSprite does for its image.
        foilObj.GetComponent<Renderer>().material.SetFloat("_Stencil", value);
        windowObj.GetComponent<Renderer>().material.SetFloat("_Stencil", value);
    }

    protected virtual void OnMouseDown()
    {
        screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        // The cursor is projected at the card's own screen depth so the card stays in its plane,
        // and the offset keeps it from jumping to put its pivot under the cursor.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
    }

    protected void OnMouseDrag()
    {
        if (!GameManager.instance.isYourTurn || isEnemyCard)
        {
            isDragging = false;
            return;
        }
        if (prevenirArrastre)
        {
            return;
        }
        GameManager.instance.StopHandAnimation();
        GameManager.instance.StopPlaygroundAnimation();
        isDragging = true;

        var curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;

        transform.position = curPosition;
    }

    protected virtual void OnMouseUp()
    {
        
    }
}
