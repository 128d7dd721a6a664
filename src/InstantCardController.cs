/*
 * An instant card in the hand, played by dragging it onto a target and releasing it. On mouse up
 * during your turn, it casts a ray from the cursor. Depending on targetPlayer, it looks for a
 * normal card tagged for the player's side or the enemy's side, or for the shared card area. A
 * successful play goes to GameManager.PlayInstantCard with the target card, or with null. A second
 * cast then checks the discard area, and the hand animation plays for every release that gets past
 * the first check.
 */
using TMPro;
using UnityEngine;

public class InstantCardController : CardController
{
    public TargetAtributes target;
    public TargetPlayer targetPlayer;

    protected override void OnMouseUp()
    {
        // A release that did not start a drag, a card no longer in hand, or a release outside your
        // turn is ignored, and the hand animation does not play.
        if (!isDragging || !isOnHand || !GameManager.instance.isYourTurn) return;

        isDragging = false;
        // ScreenPointToRay uses only the x and y of the screen point.
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        RaycastHit hit;

        switch (targetPlayer)
        {
            case TargetPlayer.YouOne:
                // The hit must be within 10 units on the card layer and carry the player tag.
                // Fewer than maxPlayableCardsPerTurn cards must have been played this turn.
                if (Physics.Raycast(ray, out hit, 10f, GameManager.instance.cardLayer)
                            && hit.collider.CompareTag(GameManager.instance.playerTag)
                            && isOnHand
                            && GameManager.instance.CardsPlayedThisTurn < GameManager.instance.maxPlayableCardsPerTurn
                            )
                {
                    Debug.Log(hit.collider.name);
                    NormalCardController card = hit.collider.gameObject.GetComponent<NormalCardController>();
                    Debug.Log(card != null);

                    // A collider that is no normal card, or a card that does not list target among
                    // its atributes, is left alone and nothing is played.
                    if (card != null && card.atributes.Contains(target))
                    {
                        GameManager.instance.PlayInstantCard(this, card);
                    }
                }
                break;
            case TargetPlayer.OtherOne:
                if (Physics.Raycast(ray, out hit, 10f, GameManager.instance.cardLayer)
                            && hit.collider.CompareTag(GameManager.instance.enemyTag)
                            && isOnHand
                            && GameManager.instance.CardsPlayedThisTurn < GameManager.instance.maxPlayableCardsPerTurn
                            )
                {
                    NormalCardController card = hit.collider.gameObject.GetComponent<NormalCardController>();

                    if (card != null && card.atributes.Contains(target))
                    {
                        GameManager.instance.PlayInstantCard(this, card);
                    }
                }
                break;
            case TargetPlayer.All:
                // This case needs no single card: a hit on the card area plays the card with null
                // as the target.
                if (Physics.Raycast(ray, out hit, 10f, GameManager.instance.gameLayer)
                            && hit.collider.CompareTag("CardArea")
                            && isOnHand
                            && GameManager.instance.CardsPlayedThisTurn < GameManager.instance.maxPlayableCardsPerTurn
                            )
                {
                    GameManager.instance.PlayInstantCard(this, null);
                }
                break;
        }

        // This check runs after the switch and does not depend on targetPlayer, so a release over
        // the discard area discards the card in every case.
        if (Physics.Raycast(ray, out hit, 10, GameManager.instance.gameLayer) && hit.collider.CompareTag("DiscardArea"))
        {
            GameManager.instance.DiscardCard(this);
        }

        // Runs after any play or discard, so the hand animation plays whatever the outcome.
        GameManager.instance.PlayHandAnimation();
    }
}
