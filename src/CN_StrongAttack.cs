/*
 * When a turn advances, a card that has left the hand takes finalAttack and finalDefense as its
 * stats and refreshes them. Start subscribes it to GameManager.CallNextTurn and OnDestroy removes
 * that subscription, so the event does not keep calling a destroyed card.
 */
using UnityEngine;

public class CN_StrongAttack : NormalCardController
{
    public int finalAttack;
    public int finalDefense;
    public int turnsToDelay=1;

    public override void NextTurn()
    {
        if (isOnHand) return;
        attack = finalAttack;
        defense = finalDefense;

        UpdateStats();
    }

    void Start()
    {
        GameManager.instance.CallNextTurn += NextTurn;
    }

    private void OnDestroy()
    {
        GameManager.instance.CallNextTurn -= NextTurn;
    }
}
