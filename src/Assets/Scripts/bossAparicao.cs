/*
 * Plays the boss intro: for two seconds it hides the player, stops the platforms and sets the
 * animator's boss value. It then restores both, spawns the boss through RespawInimigos and lets
 * spawning resume.
 */
using UnityEngine;

public class bossAparicao : MonoBehaviour
{
    private GameObject ninja;
    private float tempo;
    private RespawInimigos respaw;
    private float speedOrg;
    public Animator boss;

    
    void Start()
    {
        ninja =  GameObject.FindGameObjectWithTag("Player");
        respaw = FindObjectOfType<RespawInimigos>();
    }

    // Update is called once per frame
    void Update()
    {
        // tempo is zero only on the first frame after enabling, because it is reset before the
        // object deactivates.
        if (tempo == 0) {
        ninja.SetActive(false);
        speedOrg = plataformas.speed;
        plataformas.speed = 0;
        if (fase1.nivelAtual < fase1.nvMax) {
        boss.SetFloat("boss", fase1.nivelAtual);
        }
        else {
            // Past nvMax this value is zero or negative; for example, nvMax 4 and level 5 give -1.
            boss.SetFloat("boss", fase1.nvMax - fase1.nivelAtual);
        }
        }
            tempo += Time.deltaTime;
            if (tempo >= 2) {
                tempo = 0;
                ninja.SetActive(true);
            this.gameObject.SetActive(false);
            
            respaw.RespawBoss(fase1.nivelAtual);
            respaw.parar = false;
            plataformas.speed = speedOrg;
            }
    }
}
