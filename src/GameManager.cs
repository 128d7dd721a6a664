using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using System;

public class GameManager : MonoBehaviour
{
    public int startingHealth;

    [SerializeField] private int health;
    [SerializeField] private int enemyHealth;

    int attack;
    int defense;

    int attackEnemy;
    int defenseEnemy;

    [SerializeField]
    public Deck deck;

    public bool isYourTurn;

    public static GameManager instance;

    private int cardsPlayedThisTurn;

    public int CardsPlayedThisTurn
    {
        get => cardsPlayedThisTurn;
        set
        {
            cardsPlayedThisTurn = value;
            // The display shows 3 minus the count of cards played, so after 2 cards it shows 1
            // action left. This does not read maxPlayableCardsPerTurn.
            ui.SetActions(3 - value);
        }
    }

    [Header("Card numbers")]
    public int maxCardsInHand = 5;
    public int maxCardsInPlayground = 5;
    public int maxPlayableCardsPerTurn = 3;

    [Header("Card Lists")]
    public List<CardController> cardsInDeckPlayer = new List<CardController>();
    public List<CardController> cardsInDeckEnemy = new List<CardController>();
    public List<CardController> cardsInHandPlayer = new List<CardController>();
    public List<CardController> cardsInHandEnemy = new List<CardController>();
    public List<NormalCardController> cardsInPlayPlayer = new List<NormalCardController>();
    public List<NormalCardController> cardsInPlayEnemy = new List<NormalCardController>();

    [Header("Card Areas")]
    public Transform playgroumdAreaTransform;
    public Transform playgroundEnemyAreaTransform;
    public Transform handAreaTransform;
    public Transform discardPileTransform;

    [Header("Card Animation")]
    public float timeAnimationToPlace = .5f;
    public float timeAnimationToRotate = .5f;
    public float timeAnimationToDiscardPile = 1;

    public float playgroundAreaXOffset = 2f;
    public float handAreaXOffset = 1.05f;

    public LayerMask gameLayer;
    public LayerMask cardLayer;

    public string playerTag;
    public string enemyTag;

    Coroutine animationToPlayground;
    Coroutine animationToHand;

    public UIManager ui;

    public int turn;

    public bool bebesCargados;
    public bool peloCortado;
    public bool bebesCargadosEnemy;
    public bool peloCortadoEnemy;

    [Header("Debug")]
    public bool delayPartida = false;

    private void Start()
    {
        // With this debug flag set, setup is skipped, and nothing is dealt until other code starts
        // the match.
        if (delayPartida) { return;}

        health = startingHealth;
        enemyHealth = startingHealth;
        // 1 means a full bar, because health starts equal to startingHealth.
        ui.SetEnemyHealth(1);
        ui.SetPlayerHealth(1);
        CardsPlayedThisTurn = 0;
        isYourTurn = true;
        FillDeckList();
        DrawHand();
    }

    protected virtual void Awake() 
    { 
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            // This removes only this component, so a second GameManager leaves its GameObject in
            // the scene.
            Destroy(this);
        }
    }
    //Llena la lista de cartas del jugador y del enemigo. Usa la misma base
    public virtual void FillDeckList()
    {
        for (int i = 0; i < deck.deck.Count; i++)
        {
            GameObject card = deck.deck[i];

            GameObject newCard = Instantiate(card, handAreaTransform.position, card.transform.rotation);
            // The copy keeps the prefab name so that lookups by name, such as "CN_Bebe" or
            // "CI_Nuke", match it; without this, Unity appends "(Clone)" to the name.
            newCard.gameObject.name = card.name;
            newCard.SetActive(false);

            CardController cardController = newCard.GetComponent<CardController>();

            cardsInDeckPlayer.Add(cardController);
        }
        cardsInDeckPlayer = Shuffle(cardsInDeckPlayer);

        for (int i = 0; i < deck.deck.Count; i++)
        {
            GameObject card = deck.deck[i];

            GameObject newCard = Instantiate(card);
            // These copies are named the same way because the opponent's logic finds cards by this
            // name.
            newCard.gameObject.name = card.name;
            newCard.SetActive(false);

            CardController cardController = newCard.GetComponent<CardController>();

            cardsInDeckEnemy.Add(cardController);
        }
        cardsInDeckEnemy = Shuffle(cardsInDeckEnemy);
    }

    /// <summary>
    /// This empties the list passed in, because each picked card is removed from it. Callers must
    /// use the returned list, which holds the same cards in random order.
    /// </summary>
    public List<CardController> Shuffle(List<CardController> cards)
    {
        SoundManager.instance.Play("Shuffle"); // Reproduce el sonido shuffle, agregado recientemente
        List<CardController> newDeck = new List<CardController>();

        for (int j = cards.Count, x = 0; x < j; x++)
        {
            // The range shrinks as cards are removed, so every remaining card has an equal chance
            // of being picked. The upper bound of Random.Range for ints is exclusive.
            int randIndex = UnityEngine.Random.Range(0, cards.Count);
            CardController currentCard = cards[randIndex];
            newDeck.Add(currentCard);
            cards.Remove(currentCard);
        }

        return newDeck;
    }

    public void ChangeTurn()
    {
        StartCoroutine(IChangeTurn());
    }

    /// <summary>
    /// Only the side whose turn is ending deals damage. Its attack is set against the other side's
    /// defence, then its attack cards leave the board and the turn passes.
    /// </summary>
    IEnumerator IChangeTurn()
    {
        // The button greys out at once, so that a second click does not start a second turn change.
        ui.SetEndTurn(false);
        // The totals are summed again first so that damage uses the board as it stands right now.
        SumStats();

        int attackBefore = attack;
        int defenseBefore = defense;

        int attackEnemyBefore = attackEnemy;
        int defenseEnemyBefore = defenseEnemy;

        if (isYourTurn)
        {
            // Damage is only the overflow. With enemy defence 4 and your attack 6, the result is
            // -2 and the enemy loses 2 health. With defence 6 and attack 4, nothing happens.
            int result = defenseEnemyBefore - attackBefore;

            if (result < 0)
            {
                SoundManager.instance.Play("Damage"); // Daño
                enemyHealth += result;
                // Health bars take a fraction of startingHealth. For example, 15 of 20 sets the
                // bar to 0.75.
                ui.SetEnemyHealth((float)enemyHealth / startingHealth);
                //Si el enemigo se muere
                if (enemyHealth <= 0)
                {
                    SoundManager.instance.Play("Victory"); // Victoria
                    SceneChange.instance.VictoryScreen();
                }
            }
            else
            {
                SoundManager.instance.Play("NoDamage"); // No daño
            }
        }
        //Si no es tu turno - Turno del enemigo
        else
        {
            int result = defenseBefore - attackEnemyBefore;

            if (result < 0)
            {
                SoundManager.instance.Play("Damage"); // Daño
                health += result;
                ui.SetPlayerHealth((float)health / startingHealth);
                //Si tu jugador se muere
                if (health <= 0)
                {
                    SoundManager.instance.Play("Defeat"); // Derrota
                    SceneChange.instance.DefeatScreen();
                }
            }
            else
            {
                SoundManager.instance.Play("NoDamage"); // No daño
            }
        }

        // Cards in attack are used up by attacking. Only cards in defence stay on the board into
        // the next turn.
        DiscardAttackCards();
        yield return new WaitForSeconds(1f);


        if (isYourTurn)
        {
            //si no uso la motosierra para cortarse el pelo, reducirá el factor de defensa de estas cartas
            if (!cardsInPlayPlayer.Find(x => x is CN_HaircutChainsaw))
            {
                CrecerPelo();
                peloCortado = false;
            }

            //Si no quieres que los bebes se carguen al segundo turno
            bebesCargados = false;
            // This runs while isYourTurn still names the side that just played, so only that
            // side's babies go back to defence with 0 attack.
            GuardarBebes();

        }
        else
        {
            //si no uso la motosierra para cortarse el pelo, reducirá el factor de defensa de estas cartas
            if (!cardsInPlayEnemy.Find(x => x is CN_HaircutChainsaw)) 
            { 
                CrecerPelo(); 
                peloCortadoEnemy = false; 
            }

            //Si no quieres que los bebes se carguen al segundo turno
            bebesCargadosEnemy = false;
            GuardarBebes();

        }

        // The turn flips before the draw, so DrawHand fills the hand of the side that is about to
        // play.
        isYourTurn = !isYourTurn;

        ui.SetEndTurn(isYourTurn);
        CardsPlayedThisTurn = 0;

        //Reset attack and defense
        attack = 0;
        defense = 0;

        DrawHand();

        //Turno del enemigo
        if (!isYourTurn)
        {
            // The opponent's turn runs by itself and calls ChangeTurn when it ends. The turn
            // counter and the CallNextTurn event fire only when the turn comes back to the player.
            StartCoroutine(PlayAITurn());
        }
        else
        {
            turn++;
            CallNextTurn?.Invoke();
            // Summed after the event, which gives CN_StrongAttack cards their final stats.
            SumStats();
        }
    }

    public delegate void NextTurn();
    /// <summary>
    /// Raised at the start of each player turn, when some card has subscribed.
    /// </summary>
    public event NextTurn CallNextTurn;

    /// <summary>
    /// The opponent plays up to maxPlayableCardsPerTurn cards, one card per pass, in a fixed order
    /// of priority. It then decides which board cards go into attack, and finally ends its turn.
    /// </summary>
    IEnumerator PlayAITurn()
    {
        bool didIPlayAny = false;

        //Mientras tengamos cartas que revisar, vamos a entrar al loop
        for (int i = 0; i < maxPlayableCardsPerTurn; i++)
        {
            // A pass is skipped once the opponent's board is full, but the wait below still
            // happens only inside this check.
            if (cardsInPlayEnemy.Count < maxCardsInPlayground)
            {
                //Si tenemos el ataque fuerte, jugarlo
                if (cardsInHandEnemy.Find(x => x is CN_StrongAttack) != null)
                {
                    TryAddCardToPlayingGround(cardsInHandEnemy.Find(x => x is CN_StrongAttack) as NormalCardController);
                    didIPlayAny = true;
                }
                else if (cardsInHandEnemy.Find(x => x is CN_BabyCannon) != null)
                {
                    TryAddCardToPlayingGround(cardsInHandEnemy.Find(x => x is CN_BabyCannon) as NormalCardController);
                    didIPlayAny = true;
                }
                else if (cardsInHandEnemy.Find(x => x is CN_HaircutChainsaw) != null)
                {
                    TryAddCardToPlayingGround(cardsInHandEnemy.Find(x => x is CN_HaircutChainsaw) as NormalCardController);
                    didIPlayAny = true;
                }
                else if (cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Nuke") != null)
                {
                    DiscardCard(cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Nuke"));
                    didIPlayAny = true;
                }
                //si el cañon esta en el campo jugar un bebe en ataque
                else if (cardsInPlayEnemy.Find(x => x is CN_BabyCannon) != null
                    && cardsInHandEnemy.Find(x => x.gameObject.name == "CN_Bebe") != null)
                {
                    TryAddCardToPlayingGround(cardsInHandEnemy.Find(x => x.gameObject.name == "CN_Bebe") as NormalCardController);
                    didIPlayAny = true;
                }
                //si la motosierra esta en el campo, jugar un pelo en defensa
                else if (cardsInPlayEnemy.Find(x => x is CN_HaircutChainsaw)
                    && cardsInPlayEnemy.FindAll(x => x is CN_HaircutChainsaw).Count < 2
                    && cardsInHandEnemy.Find(x => x.gameObject.name == "CN_Hair") != null)
                {
                    TryAddCardToPlayingGround(cardsInHandEnemy.Find(x => x.gameObject.name == "CN_Hair") as NormalCardController);
                    didIPlayAny = true;
                }
                //si la camioneta esta en la mano y ay tragadores de destruir
                else if (cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Monstertruck") != null
                    && cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Runnable)) != null)
                {
                    PlayInstantCard(cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Monstertruck") as InstantCardController, cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Runnable)));
                    didIPlayAny = true;
                }
                else if (cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Lawnmower") != null
                    && cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Hair)) != null)
                {
                    PlayInstantCard(cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Lawnmower") as InstantCardController, cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Hair)));
                    didIPlayAny = true;
                }
                else if (cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Overpopulation") != null
                    && cardsInPlayEnemy.FindAll(x => x.gameObject.name == "CN_Bebe").Count < cardsInPlayPlayer.FindAll(x => x.gameObject.name == "CN_Bebe").Count)
                {
                    PlayInstantCard(cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Overpopulation") as InstantCardController, null);
                    didIPlayAny = true;
                }
                else if (cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Paranoid") != null
                    && cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Virus)) != null)
                {
                    PlayInstantCard(cardsInHandEnemy.Find(x => x.gameObject.name == "CI_Paranoid") as InstantCardController, cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Virus)));
                    didIPlayAny = true;
                }
                else if (cardsInHandEnemy.Find(x => x.gameObject.name == "CI_UraniumGlue") != null
                    && cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Stickable)) != null)
                {
                    PlayInstantCard(cardsInHandEnemy.Find(x => x.gameObject.name == "CI_UraniumGlue") as InstantCardController, cardsInPlayPlayer.Find(x => x.atributes.Contains(TargetAtributes.Stickable)));
                    didIPlayAny = true;
                }
                //Si nada de lo anterior se cumple, poner en defensa cualquier carta normal
                else if (cardsInHandEnemy.Find(x => x as NormalCardController != null))
                {
                    TryAddCardToPlayingGround(cardsInHandEnemy.Find(x => x as NormalCardController != null) as NormalCardController);
                    didIPlayAny = true;
                }

                // The wait lets the place-and-rotate animation finish before the next card moves.
                // It also gives the callback that sums the totals time to run.
                yield return new WaitForSeconds(timeAnimationToPlace + timeAnimationToRotate + .1f);
            }

        }


        bool haveEquippedAdditionalAttackCards = false;


        //Si tenemos el trollinguio en el campo, ponerlo en ataque
        if (cardsInPlayEnemy.Find(x => x.gameObject.name == "CN_Trolley") != null)
        {
            Debug.Log("attack trolley");
            NormalCardController trolleyCard = cardsInPlayEnemy.Find(x => x.gameObject.name == "CN_Trolley");
            // A card with no attack is left in defence, because it would add nothing and would be
            // discarded after attacking.
            if (trolleyCard.attack > 0)
            {
                trolleyCard.SetInAttack();
                haveEquippedAdditionalAttackCards = true;
            }
        }
        //Si tenemos el virus en el campo, ponerlo en ataque
        if (cardsInPlayEnemy.Find(x => x.gameObject.name == "CN_Virus") != null)
        {
            Debug.Log("attack virus");
            NormalCardController virus = cardsInPlayEnemy.Find(x => x.gameObject.name == "CN_Virus");
            if (virus.attack > 0)
            {
                virus.SetInAttack();
                haveEquippedAdditionalAttackCards = true;
            }
        }
        //si cañon esta en el campo y tenemos bebes accionar ataque
        if (cardsInPlayEnemy.Find(x => x is CN_BabyCannon) != null)
        {
            // The cannon attacks only when at least two babies are on the opponent's board.
            if (cardsInPlayEnemy.FindAll(x => x.gameObject.name == "CN_Bebe").Count >= 2)
            {
                //Atacar
                Debug.Log("attack baby cannon");
                cardsInPlayEnemy.Find(x => x is CN_BabyCannon).SetInAttack();
                haveEquippedAdditionalAttackCards = true;
            }
        }

        //Si no tienes ninguna carta para jugar, descartar aleatoriamente arriba o abajo, o poner en ataque
        if (!didIPlayAny)
        {
            Debug.Log("attack beacause didnt play cards");
            foreach (var item in cardsInPlayEnemy)
            {
                //ponerla en ataque si tiene ataque y no lo esta ya
                if (item.inDefense && item.attack > 0)
                {
                    item.SetInAttack();
                    haveEquippedAdditionalAttackCards = true;
                }
            }
            //Si ninguna se puso en ataque, descartar cartas aleatoriamente
            if (!haveEquippedAdditionalAttackCards)
            {

                // When the opponent played nothing and nothing could attack, each board card has a
                // 50% chance of being discarded. Random.Range(0,2) returns only 0 or 1.
                // Goes over a copy, because DiscardCard removes the card from cardsInPlayEnemy.
                foreach (var item in cardsInPlayEnemy.ToArray())
                {
                    //Crear un numero random de 0 a 1, si es uno, descartar carta aleatoria
                    if (UnityEngine.Random.Range(0,2) == 1)
                    {
                        DiscardCard(item);
                    }
                }
                
            }


        }

        // Once any card is going to attack, every other card in defence that has attack joins it,
        // so the attack is as large as possible.
        if (haveEquippedAdditionalAttackCards)
        {
            Debug.Log("atack with additionalc caards");
            foreach (var item in cardsInPlayEnemy)
            {
                //ponerla en ataque si tiene ataque y no lo esta ya
                if (item.inDefense && item.attack > 0)
                {
                    item.SetInAttack();
                }
            }
        }

        yield return new WaitForSeconds(1f);
        SumStats();
        ChangeTurn();
    }

    /// <summary>
    /// This coroutine picks a random hand card each pass and places it only if it is a normal card.
    /// A pick of an instant card just uses up that pass.
    /// </summary>
    IEnumerator RandomDefenseAI()
    {
        //Mientras tengamos cartas que revisar, vamos a entrar al loop
        for (int i = 0; i < maxPlayableCardsPerTurn; i++)
        {
            if (cardsInPlayEnemy.Count < maxCardsInPlayground)
            {
                var rand = UnityEngine.Random.Range(0, cardsInHandEnemy.Count);

                if (cardsInHandEnemy[rand] as NormalCardController != null)
                {
                    TryAddCardToPlayingGround(cardsInHandEnemy[rand] as NormalCardController);
                    yield return new WaitForSeconds(timeAnimationToPlace + .1f);
                }
            }

        }

        yield return new WaitForSeconds(1f);
        SumStats();
        ChangeTurn();
    }

    public void DiscardAttackCards()
    {
        if (isYourTurn)
        {
            //Obtenemos las cartas que estan en ataque
            List<NormalCardController> cardsToDestroy = cardsInPlayPlayer.Where(x => x.inDefense == false).ToList();
            //Eliminarlas de la lista
            cardsInPlayPlayer.RemoveAll(x => x.inDefense == false);

            //Destruirlas
            foreach (var item in cardsToDestroy)
            {
                item.SuccessfullyDestroyed();
                StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, item.gameObject));
            }

        }
        //Si no es tu turno - Turno del enemigo
        else
        {
            List<NormalCardController> cardsToDestroy = cardsInPlayEnemy.Where(x => x.inDefense == false).ToList();
            cardsInPlayEnemy.RemoveAll(x => x.inDefense == false);
            foreach (var item in cardsToDestroy)
            {
                item.SuccessfullyDestroyed();
                StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, item.gameObject));
            }
        }

        PlayPlaygroundAnim();
    }

    public void DiscardCard(CardController card)
    {
        //Si la carta esta en tu mano, y ya no tienes tiradas, noptedes descartarla
        if (card.isOnHand && CardsPlayedThisTurn >= maxPlayableCardsPerTurn) { return; }

        //Si es tu turno
        if (isYourTurn)
        {
            //Si esta en la mano
            if (card.isOnHand)
            {
                CardsPlayedThisTurn++;
                cardsInHandPlayer.Remove(card);
            }
            //Si esta en el campo
            else
            {
                (card as NormalCardController).SuccessfullyDestroyed();
                cardsInPlayPlayer.Remove(card as NormalCardController);
            }
            //Moverla a la pila de descarte
            StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, card.gameObject));
        }
        //Si no es tu turno
        else
        {
            if (card.isOnHand)
            {
                CardsPlayedThisTurn++;
                cardsInHandEnemy.Remove(card);
            }
            //Si esta en el campo
            else
            {

                (card as NormalCardController).SuccessfullyDestroyed();
                cardsInPlayEnemy.Remove(card as NormalCardController);
            }
            StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, card.gameObject));
        }

        // The totals are summed again and the board is laid out again, because removing a card
        // changes both the totals and the positions of the other cards.
        SumStats();
        PlayPlaygroundAnim();
    }

    IEnumerator MoveCardToDiscardPile(Vector3 finalPos, GameObject obj)
    {
        float t = 0;
        while (t < timeAnimationToDiscardPile)
        {
            t += Time.deltaTime;
            // Each frame moves the card from where it is now, with a growing fraction. The card
            // eases toward the pile and arrives when t reaches the full duration, then it is
            // destroyed.
            obj.transform.position = Vector3.Lerp(obj.transform.position, finalPos, t / timeAnimationToDiscardPile);
            yield return null;
        }

        Destroy(obj);
    }

    public void DrawHand()
    {
        SoundManager.instance.Play("DealCard"); // Reproduce el sonido DealCard al robar mano

        //Si es tu turno
        if (isYourTurn)
        {
            // The hand is filled up to maxCardsInHand. A hand that is already full draws nothing.
            int cardsToDraw = maxCardsInHand - cardsInHandPlayer.Count;

            for (int i = 0; i < cardsToDraw; i++)
            {
                // An empty deck is rebuilt from new copies of every card before the draw. Note
                // that FillDeckList builds the opponent's deck as well.
                if (cardsInDeckPlayer.Count <= 0)
                {
                    FillDeckList();
                }
                // Cards are drawn from the end of the list, which is the top of the shuffled deck.
                CardController cardInDeck = cardsInDeckPlayer[cardsInDeckPlayer.Count - 1];
                cardsInDeckPlayer.RemoveAt(cardsInDeckPlayer.Count - 1);

                cardsInHandPlayer.Add(cardInDeck);

                cardInDeck.gameObject.SetActive(true);

                cardInDeck.isOnHand = true;
                
                cardInDeck.tag = playerTag;
                cardInDeck.isEnemyCard = false;

                //Refrescar atributos de las cartas
                if (cardInDeck as NormalCardController != null)
                {
                    (cardInDeck as NormalCardController).UpdateStats();
                }
            }

            PlayHandAnimation();
        }
        //Si no es tu turno - Turno del enemigo
        else
        {
            // The opponent's cards stay inactive while in the hand. They are only shown when
            // placed, in TryAddCardToPlayingGround.
            int cardsToDraw = maxCardsInHand - cardsInHandEnemy.Count;

            for (int i = 0; i < cardsToDraw; i++)
            {
                // An empty deck is rebuilt the same way as the player's.
                if (cardsInDeckEnemy.Count <= 0)
                {
                    FillDeckList();
                }
                CardController cardInDeck = cardsInDeckEnemy[cardsInDeckEnemy.Count - 1];
                cardsInDeckEnemy.RemoveAt(cardsInDeckEnemy.Count - 1);

                cardsInHandEnemy.Add(cardInDeck);

                cardInDeck.isOnHand = true;

                cardInDeck.tag = enemyTag;
                cardInDeck.isEnemyCard = true;
            }
        }
    }

    //Sumar las estadisticas de las cartas de ataque y defensa
    public void SumStats()
    {
        attack = 0;
        defense = 0;

        foreach (NormalCardController card in cardsInPlayPlayer)
        {
            if (card.inDefense)
            {
                defense += card.defense;
            }
            else
            {
                attack += card.attack;
            }
        }
        ui.UpdateStatsPlayer(attack, defense);


        defenseEnemy = 0;
        attackEnemy = 0;
        foreach (NormalCardController card in cardsInPlayEnemy)
        {
            if (card.inDefense)
            {
                defenseEnemy += card.defense;
            }
            else
            {
                attackEnemy += card.attack;
            }
        }
        ui.UpdateStatsEnemy(attackEnemy, defenseEnemy);
    }

    public void PlayInstantCard(InstantCardController card, NormalCardController affectedCard)
    {
        // An instant card aimed at no single card, with TargetPlayer.All, destroys every card on
        // both boards that has its target attribute, the caster's own cards included.
        if (affectedCard == null && card.targetPlayer == TargetPlayer.All)
        {
            CardsPlayedThisTurn++;

            List<NormalCardController> affectedCards = new List<NormalCardController>();
            affectedCards.AddRange(cardsInPlayEnemy);
            affectedCards.AddRange(cardsInPlayPlayer);

            foreach (var item in affectedCards.Where(x => x.atributes.Contains(card.target)).ToList())
            {
                DestroyCard(item);
            }

            if (isYourTurn) { cardsInHandPlayer.Remove(card); }
            else { cardsInHandEnemy.Remove(card); }
            StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, card.gameObject));
            return;
        }

        // Any other instant card needs a target card. When the target is null, nothing is spent
        // and the card stays in the hand.
        if (affectedCard == null)
        {
            Debug.LogError("Mal targetting");
            return;
        }

        CardsPlayedThisTurn++;

        if (isYourTurn) { cardsInHandPlayer.Remove(card); }
        else { cardsInHandEnemy.Remove(card); }

        StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, card.gameObject));
        DestroyCard(affectedCard);
    }

    public void DestroyCard(NormalCardController card)
    {
        // Any list value other than playerPlayground is treated as the opponent's board.
        switch (card.currentList)
        {
            case NormalCardController.CurrentList.playerPlayground:
                cardsInPlayPlayer.Remove(card);
                StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, card.gameObject));
                break;

            default:
                cardsInPlayEnemy.Remove(card);
                StartCoroutine(MoveCardToDiscardPile(discardPileTransform.position, card.gameObject));
                break;
        }
        SumStats();
    }

    public bool TryAddCardToPlayingGround(NormalCardController card)
    {
        //Si es tu turno
        if (isYourTurn)
        {
            // Only the player's placement is checked against the limits. The opponent's placement
            // counts its plays but is limited by the checks in PlayAITurn.
            if (CardsPlayedThisTurn >= maxPlayableCardsPerTurn || cardsInPlayPlayer.Count >= maxCardsInPlayground)
            {
                //Rebotar mano si las tiradas superan las maximas
                PlayHandAnimation();
                return false;
            }

            //Setear datos de la carta
            SoundManager.instance.Play("PlaceCard"); // Reproduce el sonido Placecard!!!
            CardsPlayedThisTurn++;
            card.SuccessfullyOnTable();
            card.isOnHand = false;

            //Agregarla a la mesa
            card.gameObject.layer = LayerMask.NameToLayer("Card");
            AddCardToPlayingGround(card);

            //TAGS
            CheckTagsInEnteringPlayground(card);
        }

        else
        {
            SoundManager.instance.Play("PlaceCard"); // Reproduce el sonido Placecard!!!
            card.gameObject.SetActive(true);
            //Setear datos de la carta
            CardsPlayedThisTurn++;
            card.SuccessfullyOnTable();
            card.isOnHand = false;

            //Agregarla a la mesa
            card.gameObject.layer = LayerMask.NameToLayer("Card");
            AddCardToPlayingGround(card);

            //TAGS
            CheckTagsInEnteringPlayground(card);
        }

        return true;
    }

    public void AddCardToPlayingGround(NormalCardController card)
    {
        // The new card goes into defence as it is placed, before its tags are checked.
        card.SetInDefense();

        //Si es tu turno
        if (isYourTurn)
        {
            //Agregar a la lista de cartas en juego y fijarnos dentro de que camino está en la jerarquía
            cardsInHandPlayer.Remove(card);
            cardsInPlayPlayer.Add(card);
            card.currentList = NormalCardController.CurrentList.playerPlayground;

            // Only one layout animation runs at a time. Stopping it also drops the callback it had
            // not yet run; the next layout's callback sums the totals again.
            if (animationToPlayground != null)
            { StopCoroutine(animationToPlayground); }
            // The totals are summed after the cards have reached their places.
            animationToPlayground = StartCoroutine(MoveCardsToPositionPlayGround(cardsInPlayPlayer, SumStats));

            PlayHandAnimation();
        }
        //Si no es tu turno - Turno del enemigo
        else
        {
            //Setear datos de la carta
            card.currentList = NormalCardController.CurrentList.enemyPlayground;

            //Agregarla a la mesa
            cardsInHandEnemy.Remove(card);
            cardsInPlayEnemy.Add(card);

            if (animationToPlayground != null)
            { StopCoroutine(animationToPlayground); }
            animationToPlayground = StartCoroutine(MoveCardsToPositionPlayGround(cardsInPlayEnemy, SumStats));
        }
    }

    public void PlayPlaygroundAnim()
    {
        if (animationToPlayground != null)
        { StopCoroutine(animationToPlayground); }

        if (isYourTurn)
        {
            animationToPlayground = StartCoroutine(MoveCardsToPositionPlayGround(cardsInPlayPlayer));
        }
        else
        {
            animationToPlayground = StartCoroutine(MoveCardsToPositionPlayGround(cardsInPlayEnemy));
        }
    }

    IEnumerator MoveCardsToPositionPlayGround(List<NormalCardController> cards, Action concatenar = null)
    {
        float t = 0;

        Vector3 finalPos;

        if (isYourTurn)
        {
            finalPos = playgroumdAreaTransform.position;
        }
        else
        {
            finalPos = playgroundEnemyAreaTransform.position;
        }
        while (t < timeAnimationToPlace)
        {
            t += Time.deltaTime;
            //Mover hacia la zona designada
            for (int i = 0; i < cards.Count; i++)
            {
                // The cards are centred on the area. For example, 3 cards with an offset of 2 sit
                // at -3, -1 and 1, so the row is shifted half a step to the left.
                Vector3 offset = new Vector3((i - cards.Count / 2f) * playgroundAreaXOffset, 0, 0);

                //calcular y actualizar posiciones

                cards[i].transform.position = Vector3.Lerp(cards[i].transform.position, finalPos + offset, t / timeAnimationToPlace);
            }

            yield return null;
        }
        if (concatenar != null) { concatenar(); }
    }

    public void PlayHandAnimation()
    {
        StopHandAnimation();
        animationToHand = StartCoroutine(MoveCardsToPositionHand());
    }

    public void StopHandAnimation()
    {
        if (animationToHand != null)
        { StopCoroutine(animationToHand); }
    }

    public void StopPlaygroundAnimation()
    {
        // A stopped layout never runs its SumStats callback, so the totals are summed here.
        if (animationToPlayground != null)
        { StopCoroutine(animationToPlayground); SumStats(); }
    }

    IEnumerator MoveCardsToPositionHand()
    {
        float t = 0;

        while (t < timeAnimationToPlace)
        {
            t += Time.deltaTime;
            //Mover hacia la zona designada
            for (int i = 0; i < cardsInHandPlayer.Count; i++)
            {
                Vector3 offset = new Vector3((i - cardsInHandPlayer.Count / 2f) * handAreaXOffset, 0, 0);

                cardsInHandPlayer[i].transform.position = Vector3.Lerp(cardsInHandPlayer[i].transform.position, handAreaTransform.position + offset, t / timeAnimationToPlace);
            }

            yield return null;
        }
    }

    /// <summary>
    /// The baby effect and the hair effect are checked apart, so a card can meet either. The boosts
    /// replace the value; they do not add to it.
    /// </summary>
    public void CheckTagsInEnteringPlayground(NormalCardController card)
    {
        //Safari Primavera
        if (bebesCargados && isYourTurn)
        {
            if (card.atributes.Contains(TargetAtributes.Baby))
            {
                // A baby that enters while the cannon is loaded goes straight into attack with the
                // fixed boost value.
                card.attack = babyAttackBoost;
                card.SetInAttack();
                card.UpdateStats();
            }
        }
        else if (bebesCargadosEnemy && !isYourTurn)
        {
            if (card.atributes.Contains(TargetAtributes.Baby))
            {
                card.attack = babyAttackBoost;
                card.SetInAttack();
                card.UpdateStats();
            }
        }
        //Haircut Chainsaw
        if (peloCortado && isYourTurn)
        {
            if (card.atributes.Contains(TargetAtributes.Hair))
            {
                card.defense = peloDefenseBoost;
                card.UpdateStats();
            }
    
        }
        else if (peloCortadoEnemy && !isYourTurn)
        {
            if (card.atributes.Contains(TargetAtributes.Hair))
            {
                card.defense = peloDefenseBoost;
                card.UpdateStats();
            }

        }
    }

    #region UNIQUE CARD FUNCTIONS

    //Safari Primavera
    [Header("Safari Primavera")]
    public int babyAttackBoost = 3;
    /// <summary>
    /// Sets the loaded flag for the side whose turn it is. Babies already on the board and babies
    /// placed later this turn attack with babyAttackBoost.
    /// </summary>
    public void DispararBebes()
    {
        if (isYourTurn)
        {
            bebesCargados = true;
        }
        else
        {
            bebesCargadosEnemy = true;
        }

        foreach (NormalCardController card in isYourTurn ? cardsInPlayPlayer : cardsInPlayEnemy)
        {
            if (card.atributes.Contains(TargetAtributes.Baby))
            {
                card.attack = babyAttackBoost;
                card.SetInAttack();
                card.UpdateStats();
            }
        }
        SumStats();
    }

    /// <summary>
    /// Clears the loaded flag and puts that side's babies back in defence with 0 attack.
    /// IChangeTurn calls this at the end of every turn.
    /// </summary>
    public void GuardarBebes()
    {
        if (isYourTurn)
        {
            bebesCargados = false;
        }
        else
        {
            bebesCargadosEnemy = false;
        }

        foreach (NormalCardController card in isYourTurn ? cardsInPlayPlayer : cardsInPlayEnemy)
        {
            if (card.atributes.Contains(TargetAtributes.Baby))
            {
                card.attack = 0;
                card.SetInDefense();
                card.UpdateStats();
            }
        }
        SumStats();
    }

    //Haircut Chainsaw
    [Header("Haircut Chainsaw")]
    public int peloDefenseBoost = 2;
    /// <summary>
    /// Hair cards of the side whose turn it is get a fixed defence of peloDefenseBoost. Hair placed
    /// later this turn gets it through CheckTagsInEnteringPlayground.
    /// </summary>
    public void CortarPelo()
    {
        if (isYourTurn)
        {
            peloCortado = true;
        }
        else
        {
            peloCortadoEnemy = true;
        }

        foreach (NormalCardController card in isYourTurn ? cardsInPlayPlayer : cardsInPlayEnemy)
        {
            if (card.atributes.Contains(TargetAtributes.Hair))
            {
                card.defense = peloDefenseBoost;
                card.UpdateStats();
            }
        }
        SumStats();
    }

    /// <summary>
    /// Sets the defence of that side's hair cards back to 0. IChangeTurn calls this unless a
    /// chainsaw is on that side's board.
    /// </summary>
    public void CrecerPelo()
    {
        if (isYourTurn)
        {
            peloCortado = false;
        }
        else
        {
            peloCortadoEnemy = false;
        }

        foreach (NormalCardController card in isYourTurn ? cardsInPlayPlayer : cardsInPlayEnemy)
        {
            if (card.atributes.Contains(TargetAtributes.Hair))
            {
                card.defense = 0;
                card.UpdateStats();
            }
        }
        SumStats();
    }

    #endregion

}
