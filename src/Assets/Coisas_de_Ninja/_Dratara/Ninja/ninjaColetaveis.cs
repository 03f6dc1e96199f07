/*
 * Keeps the player's kunai count and applies health pickups, playing a sound for each. It also
 * owns a static pool of five message objects that box pickups display. Awake publishes the
 * instance as coleta. Start fills the pool and sets 50 kunais when fase1.nivelAtual exceeds
 * fase1.nvMax.
 */
using UnityEngine;
using UnityEngine.UI;

public class ninjaColetaveis : MonoBehaviour {
    
    public int kunais;
    public Text quantasKunais;
    public AudioSource som;
    public AudioClip coletar;
    public AudioClip poweUP;
    public AudioClip lifeUP;
    public bool impulco;
    private tiraLife tiraLife;
    public GameObject messagemPegandoCaixa;
    private static mensagensEsp[] messagens;
    public static ninjaColetaveis coleta;
    // Use this for initialization
    void Awake() {
        coleta = this;
    }
    void Start () {
        tiraLife = gameObject.GetComponent<tiraLife>();
        messagens = new mensagensEsp[5];
        for (int i = 0; i < 5; i++) {
            messagens[i] = Instantiate(messagemPegandoCaixa).GetComponent<mensagensEsp>();
            messagens[i].gameObject.SetActive(false);
        }
        if (fase1.nivelAtual > fase1.nvMax) {
            kunais = 50;
        }
	}
	
	// Update is called once per frame
	void Update () {
        impulco = true;
        quantasKunais.text = ": " + kunais.ToString();
	}

	public void PegouKunais (int amount, int scoreAmout) {
        som.PlayOneShot(coletar);
        kunais += amount;
    }

    public void PegouVida(int recupera, int scoreAmout) {
        som.PlayOneShot(lifeUP);
        // Health can exceed vidaMax here and is shown on the slider that way; tiraLife's Update
        // clamps it on its next frame.
        tiraLife.vidaAtual += recupera;
        tiraLife.vidaSlider.value = tiraLife.vidaAtual;
    }

    public static void CaixaPega(Vector2 t) {
        // Shows the first inactive message; setting i to Length ends the loop. If all five are
        // active, nothing is shown.
        for (int i = 0; i < messagens.Length; i++) {
            if (messagens[i].gameObject.activeInHierarchy == false) {
                messagens[i].Chamado(t);
                i = messagens.Length;
            }
        }
    }
}
