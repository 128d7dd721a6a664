/*
 * Subclass of GameManager that adds nothing and inherits all its behavior.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;

public class GameManagerTutorial : GameManager
{
}
