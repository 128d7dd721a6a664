/*
 * Runs the GameCard prototype, the Samples scene's dropdowns, digit field and stencil image, and a
 * Combate card's SetStencil, reading fields, texts and material values after Host commands. The
 * prototype test goes in order: deal, two attacks, then clear, each checking the text the previous
 * step left.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Jobs 19 to 22: the text prototype, the samples and the stencil settings.</summary>
public class SampleTests
{
    [Fact]
    public void ThePrototypeDealsAttacksAndClears()
    {
        string output = Host.Start("GameCard", 1, "wait 0.1");
        GameCard game = Object.FindObjectOfType<GameCard>();
        Assert.Contains("Empieza", output);
        // Each side's list starts with 29 cards.
        Assert.Equal(29, game.cards.Count);
        Assert.Equal(29, game.Enemycards.Count);

        Host.Run("click Repartir");
        // Repartir deals five to each side, leaving 29 - 5 = 24 in each list.
        Assert.Equal((5, 5, 24, 24), (game.youCards.Count, game.EnemyyouCards.Count, game.cards.Count, game.Enemycards.Count));
        Assert.Contains("TUS CARTAS: \n  , " + string.Join(" , ", game.youCards), game.m_Text.text);
        Assert.Contains("SUS CARTAS: \n  , " + string.Join(" , ", game.EnemyyouCards), game.m_Text.text);

        // Enemy attack 4 against defence 2, and attack 5 against enemy defence 3.
        Host.Run("click Atacar");
        // Enemy attack 4 against defence 2 and attack 5 against defence 3 both do 2, so each life
        // falls from 20 to 18.
        Assert.EndsWith("Tu vida 18\n Tu atacas\n  Vida del Enemigo 18", game.m_Text.text);

        game.youAttack = 3;
        Host.Run("click Atacar");
        // youAttack 3 against defence 3 does nothing, while Tu vida loses 2 again, to 16.
        Assert.EndsWith("Tu vida 16\n Tu atacas\n  Vida del Enemigo 18", game.m_Text.text);

        Host.Run("click Limpiar");
        // Limpiar empties the text.
        Assert.Equal("", game.m_Text.text);
    }

    [Fact]
    public void SubmitNeedsASelectionInThePlaceholderDropdown()
    {
        Host.Start("Samples", 1, "wait 0.1", "click Submit");
        TMP_Text result = Host.Find<TMP_Text>("Result");
        // Submit with no selection in the placeholder dropdown gives this error.
        Assert.Equal("Error: Please make a selection", result.text);

        Host.Run("select Plain 1", "select WithPlaceholder 2", "click Submit");
        // After choosing 1 and 2 the result lists both values.
        Assert.Equal("Selected values:\n1 - 2", result.text);
    }

    [Fact]
    public void TheDigitFieldKeepsOnlyDigits()
    {
        Host.Start("Samples", 1, "wait 0.1", "type Digits 4a-2 b9");
        // From "4a-2 b9" only the digits 429 remain.
        Assert.Equal("429", Host.Find<TMP_InputField>("Digits").text);
    }

    [Fact]
    public void StencilSettingsReachTheImageAndTheCardMaterials()
    {
        Host.Start("Samples", 1, "wait 0.1");
        Material image = Host.Find<Image>("Stencil").material;
        // The Stencil image's material carries _Stencil 2, _StencilOp 0 and _StencilComp 6.
        Assert.Equal((2f, 0f, 6f), (image.GetFloat("_Stencil"), image.GetFloat("_StencilOp"), image.GetFloat("_StencilComp")));

        Host.Start("Combate", 1, "wait 0.1");
        CardController card = GameManager.instance.cardsInHandPlayer[0];
        card.SetStencil(3);
        // SetStencil(3) writes _Stencil on the foil and window materials of that card only; the
        // next card's foil material has no _Stencil.
        Assert.Equal(3f, card.foilObj.GetComponent<Renderer>().material.GetFloat("_Stencil"));
        Assert.Equal(3f, card.windowObj.GetComponent<Renderer>().material.GetFloat("_Stencil"));
        Assert.False(GameManager.instance.cardsInHandPlayer[1].foilObj.GetComponent<Renderer>().material.HasFloat("_Stencil"));
    }
}
