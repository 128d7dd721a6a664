/*
 * After the base handling, a switch to attack calls GameManager.DispararBebes and a switch to
 * defense calls GuardarBebes.
 */
using UnityEngine;

public class CN_BabyCannon : NormalCardController
{
    public override void SetInAttack()
    {
        base.SetInAttack();
        GameManager.instance.DispararBebes();
    }

    public override void SetInDefense()
    {
        base.SetInDefense();
        GameManager.instance.GuardarBebes();
    }
}
