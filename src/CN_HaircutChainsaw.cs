/*
 * Once the card is successfully placed on the table, it logs that and calls
 * GameManager.CortarPelo; when it is destroyed, it calls CrecerPelo, each after the base handling.
 */
using UnityEngine;

public class CN_HaircutChainsaw : NormalCardController
{
    public override void SuccessfullyOnTable()
    {
        base.SuccessfullyOnTable();
        Debug.Log("sucessfully on table");
        GameManager.instance.CortarPelo();
    }
    public override void SuccessfullyDestroyed()
    {
        base.SuccessfullyDestroyed();
        GameManager.instance.CrecerPelo();

    }
}
