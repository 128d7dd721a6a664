/*
 * A card with attack and defense values. It can be dragged from the hand onto the card area or the
 * discard area. Once on the table, it switches between attack and defense when clicked. Each
 * switch plays a sound, rotates the card to 90 or 0 degrees about Y over
 * GameManager.timeAnimationToRotate, and asks GameManager to sum the stats again. The virtual
 * hooks are empty here except SuccessfullyOnTable, which refreshes the stat labels.
 */
using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NormalCardController : CardController
{
    /// <summary>
    /// The target kinds this card matches. InstantCardController plays only on cards whose list
    /// contains its target.
    /// </summary>
    public List<TargetAtributes> atributes = new List<TargetAtributes>();

    public CurrentList currentList;
    public enum CurrentList
    {
        enemyPlayground,
        playerPlayground
    }

    public int attack;
    public int defense;
    public bool inDefense;

    public TMP_Text attackText, defenseText, tagText;
    Coroutine rotateAnim;

    protected override void Awake()
    {
        base.Awake();

        // tagText stays empty unless some attribute is not All. In that case it shows that
        // attribute in italics.
        tagText.text = "";

        // Each attribute that is not All overwrites the text, so only the last one shows. For
        // example, [X, All, Y] shows Y.
        foreach (TargetAtributes atribute in atributes)
        {
            if (atribute != TargetAtributes.All)
            {
                tagText.text = "<i>" + atribute.ToString();
            }
        }
    }

    protected override void OnMouseDown()
    {
        base.OnMouseDown();

        // Only cards on the table that are not enemy cards switch. A click on a hand card runs
        // only the base handler.
        if (!isOnHand && !isEnemyCard)
        {
            if (inDefense)
                SetInAttack();
            else 
                SetInDefense();

            GameManager.instance.SumStats();
        }
    }

    protected override void OnMouseUp()
    {
        if (!isDragging || !GameManager.instance.isYourTurn) return;

        isDragging = false;

        Ray ray = Camera.main.ScreenPointToRay(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        // A release that hits nothing on the game layer goes straight to the hand animation below.
        if (Physics.Raycast(ray, out RaycastHit hit, 10, GameManager.instance.gameLayer))
        {
            if (hit.collider.CompareTag("CardArea") && isOnHand)
            {
                GameManager.instance.TryAddCardToPlayingGround(this);
            }
            else if (hit.collider.CompareTag("DiscardArea"))
            {
                GameManager.instance.DiscardCard(this);
            }
            else
            {
                // A release anywhere else plays the animation of the area the card came from.
                if(isOnHand)
                    GameManager.instance.PlayHandAnimation();
                else
                    GameManager.instance.PlayPlaygroundAnim();
            }
        }

        // Runs after every branch, so the hand animation also follows a play or a discard.
        GameManager.instance.PlayHandAnimation();
    }

    public virtual void SetInDefense()
    {
        SoundManager.instance.Play("FlipCard");

        inDefense = true;

        // Stopping the running rotation first keeps two coroutines from writing the rotation when
        // the card is clicked again mid-turn.
        if (rotateAnim != null) StopCoroutine(rotateAnim);

        rotateAnim = StartCoroutine(Rotate(new Vector3(0, 90f, 0)));
    }

    public virtual void SetInAttack()
    {
        SoundManager.instance.Play("FlipCard");

        inDefense = false;

        if (rotateAnim != null) StopCoroutine(rotateAnim);

        rotateAnim = StartCoroutine(Rotate(new Vector3(0, 0f, 0)));
    }

    /// <summary>
    /// Each frame lerps from the current rotation, not the start, by timer/duration, so the card
    /// eases out. It lands on finalRot when the fraction reaches 1. With a duration of 0.5 at 60
    /// fps, the first frame covers about 3% of the way.
    /// </summary>
    private IEnumerator Rotate(Vector3 finalRot)
    {
        float timer = 0;
        while (timer < GameManager.instance.timeAnimationToRotate)
        {
            timer += Time.deltaTime;

            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(finalRot), timer / GameManager.instance.timeAnimationToRotate);

            yield return null;
        }
    }

    public virtual void SuccessfullyOnTable()
    {
        UpdateStats();
    }

    public virtual void SuccessfullyDestroyed()
    {

    }

    public virtual void NextTurn()
    {

    }

    public void UpdateStats()
    {
        attackText.text = attack.ToString();
        defenseText.text = defense.ToString();
    }
}
