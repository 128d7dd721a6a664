/*
 * Holds a list of card GameObjects; being Serializable lets Unity save and edit it as a field of a
 * component.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Deck
{
    public List<GameObject> deck = new List<GameObject>();
}
