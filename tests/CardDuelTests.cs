/*
 * Drives the Combate scene with Host commands (drag, tap, click, key, mouse, wait) under fixed
 * seeds, then checks GameManager.instance's lists and counters, the TextMeshPro totals, the health
 * and Bombilla images and the [sound] lines printed to the console. Each test begins with
 * Host.Start, and some then change a GameManager field such as maxCardsInPlayground or
 * startingHealth before the frames they test. The helpers find hand cards by name, read texts and
 * sprites, and play a card by dragging it to 400 225 and waiting a second.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 1 to 11: the card duel in scene Combate. Seeds give known hands.</summary>
public class CardDuelTests
{
    /// <summary>
    /// Static, so every helper reads the GameManager of the scene loaded last; the assembly turns
    /// off parallel test runs, so only one scene's instance is read at a time.
    /// </summary>
    static GameManager Gm => GameManager.instance;

    /// <summary>
    /// First throws InvalidOperationException when no hand card has this name, so a card that has
    /// left the hand fails at this lookup.
    /// </summary>
    static CardController Hand(string name) => Gm.cardsInHandPlayer.First(c => c.name == name);

    /// <summary>
    /// Reads a text such as AttackPlayer or DefensePlayer, the board totals that the tests check
    /// after each play or switch.
    /// </summary>
    static string Text(string name) => Host.Find<TextMeshProUGUI>(name).text;

    /// <summary>
    /// Sprite names of Bombilla1, Bombilla2 and Bombilla3 in that order; after two plays in one
    /// turn they read BombillaEncendida, BombillaApagada, BombillaApagada.
    /// </summary>
    static string[] Bulbs() => Enumerable.Range(1, 3).Select(i => Host.Find<Image>("Bombilla" + i).sprite.name).ToArray();

    /// <summary>Drags a card of the hand onto the card area and waits for it to settle.</summary>
    static string Play(string name) => Host.Run($"drag {Host.At(Hand(name))} 400 225", "wait 1");

    [Fact]
    public void StartingAMatchShufflesDealsAndLabelsTheCards()
    {
        // Start drops the output of loading and seeding and returns only what wait 1 prints, so
        // the counts below cover the match's first second.
        string output = Host.Start("Combate", 1, "wait 1");

        // Two Shuffle lines, but one DealCard line for the five cards dealt.
        Assert.Equal(2, Host.Count(output, "[sound] Shuffle"));
        Assert.Equal(1, Host.Count(output, "[sound] DealCard"));
        // Seed 1: the player's deck is down to 24 after dealing five (24 + 5 = 29), while the
        // opponent's still holds 29.
        Assert.Equal(24, Gm.cardsInDeckPlayer.Count);
        Assert.Equal(29, Gm.cardsInDeckEnemy.Count);
        Assert.Equal(5, Gm.cardsInHandPlayer.Count);
        // Compared to two decimals: every dealt card rests at the depth of the hand area.
        Assert.All(Gm.cardsInHandPlayer, c => Assert.Equal(Gm.handAreaTransform.position.z, c.transform.position.z, 2));
        Assert.Equal(0.75f, Host.Find<Image>("HealthPlayer").fillAmount);
        Assert.Equal(1f, Host.Find<Image>("HealthEnemy").fillAmount);
        Assert.All(Bulbs(), b => Assert.Equal("BombillaEncendida", b));
        // CN_Bebe shows attack 0, defence 1 and tag text with TMP's italic tag; CN_GrandmaKick has
        // an empty tag text.
        NormalCardController bebe = (NormalCardController)Hand("CN_Bebe");
        Assert.Equal(("0", "1", "<i>Baby"), (bebe.attackText.text, bebe.defenseText.text, bebe.tagText.text));
        Assert.Equal("", ((NormalCardController)Hand("CN_GrandmaKick")).tagText.text);
    }

    [Fact]
    public void APlayedCardJoinsTheBoardAndTurnsToDefence()
    {
        Host.Start("Combate", 1, "wait 1");
        NormalCardController kick = (NormalCardController)Hand("CN_GrandmaKick");
        NormalCardController bebe = (NormalCardController)Hand("CN_Bebe");

        // The second card is dragged before the first one's layout has finished.
        string output = Host.Run($"drag {Host.At(kick)} 400 225");
        // The first drag has no wait after it, so this drop happens while the first card is still
        // being laid out; each card must still give one PlaceCard and one FlipCard.
        output += Host.Run($"drag {Host.At(bebe)} 400 225", "wait 1");

        Assert.Equal(2, Host.Count(output, "[sound] PlaceCard"));
        Assert.Equal(2, Host.Count(output, "[sound] FlipCard"));
        // The board keeps drop order: CN_GrandmaKick, then CN_Bebe.
        Assert.Equal(new[] { kick, bebe }, Gm.cardsInPlayPlayer);
        Assert.All(Gm.cardsInPlayPlayer, c => Assert.True(c.inDefense));
        Assert.Equal(Gm.playgroumdAreaTransform.position.z, kick.transform.position.z, 2);
        // Both cards sit in defence, so attack is 0 and defence is 1 + 1 = 2.
        Assert.Equal(("0", "2"), (Text("AttackPlayer"), Text("DefensePlayer")));
        Assert.Equal(new[] { "BombillaEncendida", "BombillaApagada", "BombillaApagada" }, Bulbs());

        // A card picked up while the layout runs, and dropped back in the hand, leaves the totals right.
        Host.Start("Combate", 8, "wait 1");
        // Seed 8: CN_Bebe goes to the board and CN_Virus is dropped at 600 60 with no wait
        // between; DefensePlayer must be 1, CN_Bebe's defence alone.
        Host.Run($"drag {Host.At(Hand("CN_Bebe"))} 400 225", $"drag {Host.At(Hand("CN_Virus"))} 600 60", "wait 1");
        Assert.Equal("1", Text("DefensePlayer"));
    }

    [Fact]
    public void AFourthCardInATurnOrOneBeyondTheBoardBouncesBack()
    {
        Host.Start("Combate", 1, "wait 1");
        Play("CN_Bebe");
        Play("CN_Hair");
        Play("CN_Castle");

        // The fourth play in the turn is refused: the card stays in the hand and goes back to the
        // hand area's depth.
        Play("CN_GrandmaKick");

        Assert.True(Hand("CN_GrandmaKick").isOnHand);
        Assert.Equal(3, Gm.cardsInPlayPlayer.Count);
        Assert.Equal(Gm.handAreaTransform.position.z, Hand("CN_GrandmaKick").transform.position.z, 2);

        Host.Start("Combate", 1, "wait 1");
        // Set after the first second, so the opening deal is unchanged and only the board limit is
        // tested: the second card is refused and spends no action.
        Gm.maxCardsInPlayground = 1;
        Play("CN_Bebe");
        Play("CN_Hair");
        Assert.Single(Gm.cardsInPlayPlayer);
        Assert.Equal(1, Gm.CardsPlayedThisTurn);
    }

    [Fact]
    public void ClickingAPlayedCardSwitchesDefenceAndAttack()
    {
        Host.Start("Combate", 1, "wait 1");
        Play("CN_GrandmaKick");
        NormalCardController kick = Gm.cardsInPlayPlayer[0];

        // Each tap toggles inDefense; in attack CN_GrandmaKick counts 4 attack and 0 defence, and
        // in defence 0 attack and 1 defence, never both.
        Host.Run($"tap {Host.At(kick)}", "wait 1");
        Assert.False(kick.inDefense);
        Assert.Equal(("4", "0"), (Text("AttackPlayer"), Text("DefensePlayer")));

        Host.Run($"tap {Host.At(kick)}", "wait 1");
        Assert.True(kick.inDefense);
        Assert.Equal(("0", "1"), (Text("AttackPlayer"), Text("DefensePlayer")));
    }

    [Fact]
    public void InstantCardsDestroyOnlyCardsWithTheirTarget()
    {
        // The opponent's first turn leaves CN_KittenTree (Runnable), CN_Hair and CN_Bebe on its board.
        Host.Start("Combate", 35, "wait 1", "click EndTurn", "wait 7");
        NormalCardController kitten = Gm.cardsInPlayEnemy.Find(c => c.name == "CN_KittenTree");
        NormalCardController bebe = Gm.cardsInPlayEnemy.Find(c => c.name == "CN_Bebe");
        NormalCardController hair = Gm.cardsInPlayEnemy.Find(c => c.name == "CN_Hair");

        // Uranium glue wants a Stickable card: nothing is spent.
        Host.Run($"drag {Host.At(Hand("CI_UraniumGlue"))} {Host.At(kitten)}", "wait 1.5");
        // A Unity object converts to false once destroyed, so this checks that the refused instant
        // card left CN_KittenTree on the board.
        Assert.True(kitten);
        Assert.Equal(0, Gm.CardsPlayedThisTurn);
        Assert.True(Hand("CI_UraniumGlue"));

        // CI_Monstertruck does accept CN_KittenTree: the target is destroyed, the card leaves the
        // hand and one action is spent.
        Host.Run($"drag {Host.At(Hand("CI_Monstertruck"))} {Host.At(kitten)}", "wait 1.5");
        Assert.False(kitten);
        Assert.DoesNotContain(Gm.cardsInHandPlayer, c => c.name == "CI_Monstertruck");
        Assert.Equal(1, Gm.CardsPlayedThisTurn);

        // Dropped on the card area instead of on a card, CI_Overpopulation destroys CN_Bebe but
        // spares CN_Hair.
        Host.Run($"drag {Host.At(Hand("CI_Overpopulation"))} 400 225", "wait 1.5");
        Assert.False(bebe);
        Assert.True(hair);
        Assert.Equal(new[] { hair }, Gm.cardsInPlayEnemy);
        // DefenseEnemy is recounted from CN_Hair, the only card left.
        Assert.Equal(hair.defense.ToString(), Text("DefenseEnemy"));
    }

    [Fact]
    public void DiscardingFromTheHandCostsAnActionAndFromTheBoardUpdatesTotals()
    {
        Host.Start("Combate", 1, "wait 1");
        CardController hair = Hand("CN_Hair");

        // Dropping a hand card at 750 75 discards it: the card is destroyed, the hand goes from 5
        // to 4 and one action is spent.
        Host.Run($"drag {Host.At(hair)} 750 75", "wait 1.5");
        Assert.False(hair);
        Assert.Equal(1, Gm.CardsPlayedThisTurn);
        Assert.Equal(4, Gm.cardsInHandPlayer.Count);

        Play("CN_GrandmaKick");
        NormalCardController kick = Gm.cardsInPlayPlayer[0];
        Assert.Equal("1", Text("DefensePlayer"));
        // Dropped at the same point from the board, the card leaves cardsInPlayPlayer and both
        // totals fall back to 0.
        Host.Run($"drag {Host.At(kick)} 750 75", "wait 1.5");
        Assert.Empty(Gm.cardsInPlayPlayer);
        Assert.False(kick);
        Assert.Equal(("0", "0"), (Text("AttackPlayer"), Text("DefensePlayer")));
        // The hand discard and the play make 2; the board discard adds no action.
        Assert.Equal(2, Gm.CardsPlayedThisTurn);
    }

    [Fact]
    public void EndingTheTurnHitsWithAttackBeyondDefenceAndDiscardsAttackers()
    {
        Host.Start("Combate", 1, "wait 1");
        Play("CN_GrandmaKick");
        NormalCardController kick = Gm.cardsInPlayPlayer[0];
        // CN_GrandmaKick switched to attack 4 before the turn ends.
        Host.Run($"tap {Host.At(kick)}", "wait 1");

        // A second click while the turn changes does nothing.
        string output = Host.Run("click EndTurn", "click EndTurn", "wait 1.5");

        // Attack 4 gets past the opponent's defence: Damage plays, not NoDamage, and HealthEnemy
        // falls from 1 to 0.95 (to three decimals).
        Assert.DoesNotContain("[sound] NoDamage", output);
        Assert.Contains("[sound] Damage", output);
        Assert.Equal(0.95f, Host.Find<Image>("HealthEnemy").fillAmount, 3);
        // The attacking card is discarded after the hit.
        Assert.False(kick);
        Assert.False(Host.Find<Button>("EndTurn").interactable);
    }

    [Fact]
    public void TheOpponentPlaysAndHandsTheTurnBack()
    {
        // Neither hand holds a CN_StrongAttack, so no card listens to CallNextTurn.
        Host.Start("Combate", 5, "wait 1");
        Play("CN_NFT");

        // wait 7 lets the opponent play and return the turn.
        string output = Host.Run("click EndTurn", "wait 7");

        Assert.DoesNotContain("Exception", output);
        Assert.InRange(Gm.cardsInPlayEnemy.Count, 1, 3);
        Assert.True(Gm.isYourTurn);
        // After one exchange the turn counter is 1, the hand is back from 4 to 5 and every
        // Bombilla sprite is lit again.
        Assert.Equal(1, Gm.turn);
        Assert.Equal(5, Gm.cardsInHandPlayer.Count);
        Assert.All(Bulbs(), b => Assert.Equal("BombillaEncendida", b));
        Assert.True(Host.Find<Button>("EndTurn").interactable);

        // The player places one card a turn and the opponent more, so its deck runs out first, in
        // the 17th turn: it is rebuilt and the turn still comes back.
        Host.Start("Combate", 1, "wait 1");
        // Seventeen rounds: play the first NormalCardController in the hand, if any, then end the
        // turn and wait 8; only the last round's output is checked.
        for (int i = 0; i < 17; i++)
        {
            // Find returns null when only instant cards are left, and the implicit bool then skips
            // the play.
            CardController card = Gm.cardsInHandPlayer.Find(c => c is NormalCardController);
            if (card) Play(card.name);
            output = Host.Run("click EndTurn", "wait 8");
        }
        Assert.DoesNotContain("Exception", output);
        Assert.True(Gm.isYourTurn);
    }

    [Fact]
    public void TheOpponentFollowsItsPrioritiesAndStrongCardsGrowNextTurn()
    {
        // The opponent draws CI_Overpopulation, CN_Hair, CN_Trolley, CI_Paranoid and CN_KittenTree.
        Host.Start("Combate", 1, "wait 1");
        Play("CN_Castle");
        Play("CN_Bebe");
        NormalCardController castle = Gm.cardsInPlayPlayer.Find(c => c.name == "CN_Castle");
        // CN_Castle starts with defence 0 on the board.
        Assert.Equal(0, castle.defense);

        Host.Run("click EndTurn", "wait 7");

        // Strong attack first, then overpopulation while the player has more babies, then any card.
        Assert.Equal(new[] { "CN_Trolley", "CN_Hair" }, Gm.cardsInPlayEnemy.Select(c => c.name));
        // The player's CN_Bebe was removed during the opponent's turn.
        Assert.DoesNotContain(Gm.cardsInPlayPlayer, c => c.name == "CN_Bebe");
        // After the opponent's turn CN_Castle's defence is 4, shown on the card and, with CN_Bebe
        // gone, as the whole DefensePlayer total.
        Assert.Equal(4, castle.defense);
        Assert.Equal("4", castle.defenseText.text);
        Assert.Equal("4", Text("DefensePlayer"));
        // The first card on the opponent's board, CN_Trolley, now has attack 8.
        Assert.Equal(8, Gm.cardsInPlayEnemy[0].attack);
    }

    [Fact]
    public void AnOpponentThatCanNeitherPlayNorAttackDiscardsAndHandsTheTurnBack()
    {
        // With room for one card, the opponent places CN_Bebe, then its board is full.
        Host.Start("Combate", 4);
        Gm.maxCardsInPlayground = 1;
        Host.Run("wait 1", "click EndTurn", "wait 7");
        // Single throws unless exactly one CN_Bebe is on the opponent's board.
        NormalCardController bebe = Gm.cardsInPlayEnemy.Single(c => c.name == "CN_Bebe");

        string output = Host.Run("click EndTurn", "wait 7");

        // Quoted exactly as printed.
        Assert.Contains("attack beacause didnt play cards", output);
        Assert.DoesNotContain("Exception", output);
        Assert.False(bebe);
        Assert.True(Gm.isYourTurn);
    }

    [Fact]
    public void TheBabyCannonFiresAndStoresTheBabies()
    {
        // Seed 64 holds two CN_Bebe and a CN_BabyCannon in hand across the plays below.
        Host.Start("Combate", 64, "wait 1");
        Play("CN_Bebe");
        Play("CN_BabyCannon");
        NormalCardController cannon = Gm.cardsInPlayPlayer.Find(c => c is CN_BabyCannon);
        Host.Run($"tap {Host.At(cannon)}", "wait 1");

        // A baby placed while the cannon fires goes into attack and stays there.
        Play("CN_Bebe");
        NormalCardController[] babies = Gm.cardsInPlayPlayer.Where(c => c.name == "CN_Bebe").ToArray();
        // Each baby attacks at 3; AttackPlayer 9 is their 3 + 3 plus 3 from the cannon, the only
        // other card on the board.
        Assert.All(babies, b => Assert.Equal((3, false), (b.attack, b.inDefense)));
        Assert.Equal("9", Text("AttackPlayer"));

        // The second tap puts both babies back in defence with attack 0.
        Host.Run($"tap {Host.At(cannon)}", "wait 1");
        Assert.All(babies, b => Assert.Equal((0, true), (b.attack, b.inDefense)));
    }

    [Fact]
    public void TheChainsawCutsHairAlsoWhileTheCannonFiresAndHairGrowsBackWithoutIt()
    {
        Host.Start("Combate", 22, "wait 1");
        Play("CN_HaircutChainsaw");
        Play("CN_BabyCannon");
        NormalCardController cannon = Gm.cardsInPlayPlayer.Find(c => c is CN_BabyCannon);
        Host.Run($"tap {Host.At(cannon)}", "wait 1");

        Play("CN_Hair");
        NormalCardController hair = Gm.cardsInPlayPlayer.Find(c => c.name == "CN_Hair");
        // CN_Hair, placed while the chainsaw is on the board and the cannon fires, has defence 2.
        Assert.Equal(2, hair.defense);

        NormalCardController chainsaw = Gm.cardsInPlayPlayer.Find(c => c is CN_HaircutChainsaw);
        Host.Run($"drag {Host.At(chainsaw)} 750 75", "wait 1.5");
        // Once the chainsaw is discarded at 750 75, CN_Hair's defence is 0.
        Assert.Equal(0, hair.defense);
    }

    [Fact]
    public void WinningAndLosingLoadTheirScreens()
    {
        Host.Start("Combate", 1);
        // Set after loading but before the first wait, so the match starts with health 1.
        Gm.startingHealth = 1;
        Host.Run("wait 1");
        Play("CN_GrandmaKick");
        Host.Run($"tap {Host.At(Gm.cardsInPlayPlayer[0])}", "wait 1");
        // The attack 4 on health 1 ends the match at the first end of turn.
        string output = Host.Run("click EndTurn", "wait 1");
        Assert.Contains("[sound] Victory", output);
        Assert.Equal("VictoryScreen", SceneManager.GetActiveScene().name);

        // The player only ends turns: no attack, no damage, until the opponent wins.
        Host.Start("Combate", 1);
        Gm.startingHealth = 1;
        // With no attack the player's end of turn plays NoDamage and HealthEnemy stays full.
        output = Host.Run("wait 1", "click EndTurn", "wait 7");
        Assert.Contains("[sound] NoDamage", output);
        Assert.Equal(1f, Host.Find<Image>("HealthEnemy").fillAmount);
        output = Host.Run("click EndTurn", "wait 7");
        Assert.Contains("[sound] Defeat", output);
        Assert.Equal("DefeatScreen", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheCameraWobblesTowardThePointUnderTheMouse()
    {
        Host.Start("Combate", 1, "wait 0.1");
        Transform cam = Camera.main.transform;
        Vector3 position = cam.position;
        Quaternion rotation = cam.rotation;

        // One mouse move shifts the camera x by 0.02 * 7, moves it back in z and rotates it.
        Host.Run("mouse 750 75");
        Assert.Equal(position.x + 0.02f * 7, cam.position.x, 3);
        Assert.True(cam.position.z < position.z);
        Assert.NotEqual(rotation.eulerAngles, cam.rotation.eulerAngles);

        Vector3 moved = cam.position;
        Host.Run("mouse 20 580");
        // Vector3 == here allows a distance under 1e-5; the second mouse position leaves the
        // camera where the first left it.
        Assert.Equal(moved, cam.position);
    }

    [Fact]
    public void SoundTestKeysPlayDealAndFlip()
    {
        Host.Start("Combate", 1, "wait 0.1");
        // Splitting at " (" drops the rest of the line, which holds the pitch parsed in MenuTests.
        Assert.Equal("[sound] DealCard", Host.Run("key D").Split(" (")[0]);
        Assert.Equal("[sound] FlipCard", Host.Run("key F").Split(" (")[0]);
    }
}
