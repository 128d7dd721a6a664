/*
 * Shows combat values on screen. These are the attack and defense labels for both sides, the
 * end-turn button state, two health bars, and a row of bulb images for the remaining actions. The
 * health values map onto different slices of each image's fill.
 */
using UnityEngine.UI;
using TMPro;
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public TextMeshProUGUI attackTextPlayer;
    public TextMeshProUGUI defenseTextPlayer;

    public TextMeshProUGUI attackTextEnemy;
    public TextMeshProUGUI defenseTextEnemy;

    public Button endButton;

    public Image healthPlayerImage;
    public Image healthEnemyImage;
    public Image[] bombillas;
    public Sprite bombillaEncendida;
    public Sprite bombillaApagada;

    public void UpdateStatsPlayer(int attack, int defense)
    {
        attackTextPlayer.text = attack.ToString();
        defenseTextPlayer.text = defense.ToString();
    }

    public void UpdateStatsEnemy(int attack, int defense)
    {
        attackTextEnemy.text = attack.ToString();
        defenseTextEnemy.text = defense.ToString();
    }

    /// <summary>
    /// Enables or disables the end-turn button without hiding it.
    /// </summary>
    public void SetEndTurn(bool value)
    {
        endButton.interactable = value;
    }

    public void SetPlayerHealth(float value)
    {
        // Mathf.Lerp clamps value to 0..1, so the player fill stays between 0.5 and 0.75. A value
        // of 0.5 gives 0.625.
        healthPlayerImage.fillAmount = Mathf.Lerp(.5f, .75f, value);
    }

    public void SetEnemyHealth(float value)
    {
        // The enemy fill uses the 0.75 to 1 slice instead. A value of 0.5 gives 0.875.
        healthEnemyImage.fillAmount = Mathf.Lerp(.75f, 1f, value);
    }

    /// <summary>
    /// 0: Sin acciones, 1: Una accion, 2: Dos acciones, 3: Tres acciones
    /// </summary>
    /// <param name="value"></param>
    public void SetActions(int value)
    {
        // Cases 1 and 2 set the first three bulbs by index, so at least three images are needed.
        // Cases 0 and 3 set every bulb. Values outside 0 to 3 change nothing.
        switch (value)
        {
            case 0:
                foreach (Image bombilla in bombillas)
                {
                    bombilla.sprite = bombillaApagada;
                }
                break;
            case 1:
                bombillas[0].sprite = bombillaEncendida;
                bombillas[1].sprite = bombillaApagada;
                bombillas[2].sprite = bombillaApagada;
                break;
            case 2:
                bombillas[0].sprite = bombillaEncendida;
                bombillas[1].sprite = bombillaEncendida;
                bombillas[2].sprite = bombillaApagada;
                break;
            case 3:
                foreach (Image bombilla in bombillas)
                {
                    bombilla.sprite = bombillaEncendida;
                }
                break;
        }
        
    }
}
