/*
 * A background piece that scrolls left with the world while plataformas.podeIr is set and
 * deactivates once it goes off screen. After tempoF seconds, it switches background objects on or
 * off according to fase1.nivelAtual. Aparicao reactivates it above a platform chosen by
 * RespawInimigos and rearms the timer.
 */
using UnityEngine;

public class pedraPassando : MonoBehaviour {
    private float tSaida;
    private float tempoF;
    private float tempoX;
    public GameObject[] fundos;
    public GameObject[] coisasAtras;
    private bool foi;
    // Use this for initialization
    void Awake () {
        // The delay is the time needed to cover 90 units at the current speed: at speed 10, that
        // is 9 seconds.
        tempoF = 90f / plataformas.speed;
        if (fase1.nivelAtual >= 1) {
            coisasAtras[0].SetActive(true);
        }
        if (fase1.nivelAtual >= 3) {
            fundos[0].SetActive(false);
            fundos[1].SetActive(false);
            coisasAtras[1].SetActive(true);
            coisasAtras[2].SetActive(true);
        }
    }

	// Update is called once per frame
	void Update () {
        if (plataformas.podeIr) {
            transform.Translate(Vector2.left * plataformas.speed * Time.deltaTime);
        }

        if (foi == false) {
            tempoX += Time.deltaTime;
            if (tempoX > tempoF) {
                // Higher levels also apply each lower level's changes, and level 3 then turns off
                // coisasAtras[1], which the level 2 step had just turned on.
                if (fase1.nivelAtual >= 1) {
                    coisasAtras[0].SetActive(true);
                }
                if (fase1.nivelAtual >= 2) {
                    fundos[0].SetActive(false);
                    fundos[1].SetActive(false);
                    coisasAtras[1].SetActive(true);
                    coisasAtras[2].SetActive(true);
                }
                if (fase1.nivelAtual >= 3) {
                    coisasAtras[1].SetActive(false);
                    coisasAtras[3].SetActive(true);
                    fundos[2].SetActive(false);
                }
                foi = true;
                tempoX = 0f;
            }
        }
	}

	private void OnBecameInvisible() {
        gameObject.SetActive(false);
	}

	public void Aparicao(float velocidade) {
        gameObject.SetActive(true);
        // Here the delay covers 100 units at the given velocidade, so at 10 the swap fires after
        // 10 seconds.
        tempoF = 100f / velocidade;
        foi = false;
        RespawInimigos.qualPlat();
        transform.position = new Vector3 (120f, RespawInimigos.qualPlataforma.transform.position.y + 60f);
    }
}
