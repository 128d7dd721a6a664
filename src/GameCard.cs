/*
 * Runs a text-only version of the card game. Start fills the player and enemy piles from one fixed
 * list of card strings. Repartir_cartas tops up the player's hand and then the enemy's.
 * AtacaryDefender resolves one exchange of damage from the attack and defense fields. Each step
 * appends its result to m_Text and logs the whole text.
 */
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class GameCard : MonoBehaviour
{
    public TMP_Text m_Text;

    public List<string> cards = new List<string>(); 
    public List<string> Enemycards = new List<string>();
    public List<string> youCards = new List<string>();
    public List<string> EnemyyouCards = new List<string>();
    public List<string> CartasEnMesa = new List<string>();
    public List<string> CartasEnMesaEnemy = new List<string>();
    public float youAttack;
    public float youDefend;
    public int EnemyAttack;
    public int EnemyDefend;
    public float myLife = 20;
    public float enemyLife = 20;

    // Start is called before the first frame update
    void Start()
    {
        //llenamos el mazo

        RellenarMazo(cards);

        //rellenamos el mazo del Enemigo

        RellenarMazo(Enemycards);

        m_Text.text = m_Text.text + "\n Empieza";

        Debug.Log(m_Text.text);
    }


    /// <summary>
    /// Appends 29 card strings to the given pile without clearing it first; the name and the A and
    /// D values stay as plain text and are never parsed here.
    /// </summary>
    public void RellenarMazo(List<string> mazo)
    {

        mazo.Add("CanonBaby A3 D0");
        mazo.Add("Baby A0 D1");
        mazo.Add("Baby A0 D1");
        mazo.Add("Baby A0 D1");
        mazo.Add("Baby A0 D1");

        mazo.Add("Trolley (Pegable) A8 D0 1Turno");
        mazo.Add("Covid (Conspirable) A8 D0 1Turno");

        mazo.Add("NFT A4 D1");
        mazo.Add("PatadaAbuela A4 D1");

        mazo.Add("MotosierraCortaPelo A0 D1");
        mazo.Add("Pelo A2 D0");
        mazo.Add("Pelo A2 D0");
        mazo.Add("Pelo A2 D0");
        mazo.Add("Pelo A2 D0");

        mazo.Add("Castillo (Atropellable) A0 D4 1Turno");
        mazo.Add("Castillo (Atropellable) A0 D4 1Turno");
        mazo.Add("GatitoArbol (Atropellable) A2 D2");
        mazo.Add("GatitoArbol (Atropellable) A2 D2");

        mazo.Add("Instantanea Monsterruck Atropella");
        mazo.Add("Instantanea Monsterruck Atropella");

        mazo.Add("Instantanea Paranoico Conspira");
        mazo.Add("Instantanea Paranoico Conspira");

        mazo.Add("Instantanea PegamentoUranio Pega");
        mazo.Add("Instantanea PegamentoUranio Pega");

        mazo.Add("Instantanea Sobrepoblacion MataAtodoslosbebes");
        mazo.Add("Instantanea Sobrepoblacion MataAtodoslosbebes");

        mazo.Add("Instantanea CortaPelos MataAtodoslospelos");
        mazo.Add("Instantanea CortaPelos MataAtodoslospelos");

        mazo.Add("Instantanea AtaqueNuclear DespejaTodo");

    }

    public void Repartir_cartas()
    {
        // With four or fewer cards left, the pile is rebuilt from the full list, minus every card
        // in hand or on the table. Remove drops one matching string per call, so two "Baby A0 D1"
        // in hand remove two of the four copies.
        if (cards.Count <= 4)
        {
            cards = new List<string>();
            RellenarMazo(cards);
            foreach(string s in youCards)
            {
                cards.Remove(s);
            }
            foreach(string s in CartasEnMesa)
            {
                cards.Remove(s);
            }
        }
        // Draws until the hand holds five cards, so a hand of 2 gets three draws. Random.Range
        // with ints excludes the upper bound, so any index in the pile can be picked.
        while (youCards.Count <= 4)
        {
            string tmp_card = cards[Random.Range(0, cards.Count)];
            cards.Remove(tmp_card);
            youCards.Add(tmp_card);
        }
        m_Text.text = m_Text.text + "\n  TUS CARTAS: ";
        string txtcards = "";
        foreach (string s in youCards)
        {
            // Every entry is prefixed with " , ", so the listed hand begins with a separator.
            txtcards = txtcards + " , " + s;
        }

        m_Text.text = m_Text.text + "\n " + txtcards;
        Debug.Log(m_Text.text);

        // Dealing the player's hand always deals the enemy's right after, so one call fills both.
        Repartir_cartasEnemy();
    }

    public void ResetScreen()
    {
        m_Text.text = "";
    }

    public void Repartir_cartasEnemy()
    {
        if (Enemycards.Count <= 4)
        {
            Enemycards = new List<string>();
            RellenarMazo(Enemycards);
            foreach (string s in EnemyyouCards)
            {
                Enemycards.Remove(s);
            }
            foreach (string s in CartasEnMesaEnemy)
            {
                Enemycards.Remove(s);
            }
        }
        while (EnemyyouCards.Count <= 4)
        {
            string tmp_card = Enemycards[Random.Range(0, Enemycards.Count)];
            Enemycards.Remove(tmp_card);
            EnemyyouCards.Add(tmp_card);
        }
        
        m_Text.text = m_Text.text + "\n  SUS CARTAS: ";
        string txtcards = "";
        foreach (string s in EnemyyouCards)
        {
            txtcards = txtcards + " , " + s;
        }

        m_Text.text = m_Text.text + "\n " + txtcards;
        Debug.Log(m_Text.text);
    }

    /// <summary>
    /// Damage is attack minus the defender's defense, applied only when positive. Enemy attack 5
    /// against youDefend 2 takes myLife from 20 to 17, while youAttack 3 against EnemyDefend 4
    /// changes nothing. Life is not clamped at zero and no winner is decided here.
    /// </summary>
    public void AtacaryDefender()
    {
        int auxEnemyDefend = EnemyDefend;
        int auxEnemyAttack = EnemyAttack;

        // te ataca --> ataque del enemigo - defensa propia
        if (auxEnemyAttack - youDefend > 0)
        {
            myLife = myLife - (auxEnemyAttack - youDefend);

        }
        m_Text.text = m_Text.text + "\n Te ataca";
        m_Text.text = m_Text.text + "\n  Tu vida " + myLife;

        m_Text.text = m_Text.text + "\n Tu atacas";

        // tu atacas --> tu ataque - defensa del enemigo
        if (youAttack - auxEnemyDefend > 0)
        {
            enemyLife = enemyLife - (youAttack - auxEnemyDefend);

        }
        m_Text.text = m_Text.text + "\n  Vida del Enemigo " + enemyLife;

    }

}
