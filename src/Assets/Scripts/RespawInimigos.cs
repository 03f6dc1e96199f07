/*
 * Spawns pooled enemies on the rightmost ground platform at random intervals and stages the boss
 * arrival: a music crossfade, a timed banner and countdown, then a hand-off to the boss screen.
 * Start builds the pools and Update drives both timers only while mostrarMissoes.mostrado is set
 * and parar is clear. qualPlat must run before any placement, because Respaw and RespawBoss read
 * qualPlataforma from it. faseCompleta disables this component to stop spawning and calls
 * TirarInimigos through respIn to clear the field.
 */
using UnityEngine;
using UnityEngine.UI;
public class RespawInimigos : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the latest instance, so other scripts reach the spawner through it.
    /// </summary>
    public static RespawInimigos respIn;
    /// <summary>
    /// Holds the objects tagged "Chao" at Awake; qualPlat scans only this list.
    /// </summary>
    private static GameObject[] plataformas1;
    public static GameObject qualPlataforma;
    public GameObject [] inimigos;
    public GameObject [] inimigosExtras;
    public GameObject [] bosses;
    public Sprite[] contagem = new Sprite[6];
    private Slider vidaBoss;
    private float tempo = 10;
    private float tempoX = 3f;
    private float volumeSom = 1f;
    private GameObject inimigoX;
    private float constansTempo = 1;
    private float multTempo = 1;
    /// <summary>
    /// Pool with one row per enemy prefab, regular ones first and then extras, and ten inactive
    /// copies in each row.
    /// </summary>
    public GameObject[,] inimigosX;
    public GameObject telaBoss;
    public Image chegandoBoss;
    public Sprite preparece;
    public Sprite chefaoChegando;
    private float tempoBoss;
    private int contagemBoss;
    public static bool chamarBoss;
    private mostrarMissoes missoes;
    public bool parar;
    private AudioSource cameraSom;
    public AudioClip somBoss;
    private Animator anima;
    private bool trocouMusica;

    private void Awake() {
        respIn = this;
        plataformas1 = GameObject.FindGameObjectsWithTag("Chao");
    }
    void Start()
    {
        chamarBoss = false;
        anima = chegandoBoss.gameObject.GetComponent<Animator>(); 
        cameraSom = FindObjectOfType<Camera>().gameObject.GetComponent<AudioSource>();
        missoes = FindObjectOfType<mostrarMissoes>();
        vidaBoss = GameObject.FindGameObjectWithTag("VidaBoss").GetComponent<Slider>();
        vidaBoss.gameObject.SetActive(false);
        // The first delay is 0.5 to 1.5 times constansTempo; multTempo only takes effect from the
        // second spawn on.
        tempoX = Random.Range(0.5f * constansTempo, 1.5f * constansTempo);
        // A row index at or above inimigos.Length maps to inimigosExtras[i - inimigos.Length];
        // with 3 regular and 2 extra prefabs, row 4 holds copies of inimigosExtras[1].
        inimigosX = new GameObject[inimigos.Length + inimigosExtras.Length, 10];
        for (int i = 0; i < inimigos.Length + inimigosExtras.Length; i++) {
            for (int x = 0; x < 10; x ++) {
                if (i < inimigos.Length) {
                inimigosX[i, x] =  Instantiate(inimigos[i]);
                inimigosX[i,x].SetActive(false); 
                }
            else {
                inimigosX[i, x] = Instantiate(inimigosExtras[i - inimigos.Length]);
                inimigosX[i,x].SetActive(false); 
                }
            }
        }
        for (int x = 0; x < bosses.Length; x ++) {
            // Each boss prefab reference is replaced in place by its spawned copy, so later code
            // works on scene objects.
            bosses[x] = Instantiate(bosses[x], Vector3.zero, Quaternion.identity);
            bosses[x].SetActive(false);
        }
    }

    void Update()
    {
        if (mostrarMissoes.mostrado && !parar) {
            if (tempo >= tempoX) {
                tempo = 0;
                // With constansTempo 1 and multTempo 0.5, the next spawn waits between 0.25 and
                // 0.75 seconds.
                tempoX = Random.Range(0.5f * constansTempo * multTempo, 1.5f * constansTempo * multTempo);
                Respaw();
            }
            else {
                tempo += Time.deltaTime;
            }
       
       // The arrival is staged only while nivelAtual is below nvMax; otherwise the else branch
       // spawns the boss at once.
       if (chamarBoss) {
        if (fase1.nivelAtual < fase1.nvMax) {
            // Volume drops by deltaTime/3, so the fade from 1 to silence takes about three
            // seconds; the clip is then swapped to somBoss and raised at the same rate.
            if (volumeSom > 0 && !trocouMusica) {
             volumeSom-= Time.deltaTime/3;
              cameraSom.volume = volumeSom;
              }
              else {
                if (!trocouMusica) {
                  
                  trocouMusica = true;
                  }
              }
              if (volumeSom < 1 && trocouMusica) {
                if (cameraSom.clip != somBoss)
                {
                  cameraSom.clip = somBoss;
                  cameraSom.Play();
                }
                volumeSom+= Time.deltaTime/3;
                cameraSom.volume = volumeSom;
              } 
            // On tempoBoss, up to 1.5 s shows preparece and 1.5 to 3 s shows chefaoChegando. From
            // 3 s each contagem sprite stays until 3.6 + 0.6 × contagemBoss, after which only the
            // last branch matches and the index advances. For example, index 0 shows until 3.6 s,
            // index 5 until 6.6 s, and the index then reaches 6.
            if (tempoBoss <= 1.5) {
                 chegandoBoss.sprite = preparece;
                 chegandoBoss.gameObject.SetActive(true);
            }
            else if (tempoBoss >= 3 && tempoBoss <= 3.6f + contagemBoss * 0.6f && contagemBoss < 6) {
                anima.SetBool("contando", true);
                chegandoBoss.sprite = contagem[contagemBoss];
            }
            else if (tempoBoss >= 1.5 && tempoBoss <= 3) {
                chegandoBoss.sprite = chefaoChegando;
            }
            else  {
                if (contagemBoss <= 6) {
                    contagemBoss++;
                }
            }
            chegandoBoss.SetNativeSize();
            tempoBoss += Time.deltaTime;

            // Six count steps end the banner: all counters reset, and parar stops spawning until
            // it is cleared again, as bossAparicao does.
            if (contagemBoss == 6)
                {
                chegandoBoss.gameObject.SetActive(false);
                tempoBoss = 0;
                contagemBoss = 0;
                chamarBoss = false;
                anima.SetBool("contando", false);
                telaBoss.SetActive(true);
                parar = true;
                trocouMusica = false;
                }
                }
                else {
                    // Here nivelAtual - nvMax is zero or more, so bosses are picked from the start
                    // of the array.
                    RespawBoss(fase1.nivelAtual - fase1.nvMax);
                    parar = false;
                    chamarBoss = false;
                }

                
                }
        }
           
    }

    /// <summary>
    /// Visits every pooled copy; inimigosX.Length / 10 gives the row count because each row has ten
    /// columns.
    /// </summary>
    public void TirarInimigos() {
        for (int x = 0; x < 10; x++) {
            for (int i = 0; i < inimigosX.Length / 10; i++) {
                if (inimigosX[i, x].activeInHierarchy) {
                    inimigosX[i,x].SetActive(false); 
                }
            }
        }
    }

    /// <summary>
    /// Divides the spawn interval: a frequency of 2 halves it and 0.5 doubles it.
    /// </summary>
    public void MaisInimigos(float frequenciaMais) {
        multTempo = 1 / frequenciaMais;
    }

    public void RespawBoss(int id) {
        // Levels at or past nvMax wrap once, so nvMax + 1 gives boss index 1.
        if (id >= fase1.nvMax) {
            id -= fase1.nvMax;
        }
        TirarInimigos();
        cameraSom.volume = 1;
        trocouMusica = false;
        qualPlat();
        // The boss's height above the platform centre is half of each renderer's scaled vertical
        // extent, boss plus platform; x stays at the platform centre.
        Vector3 pos = new Vector3(0, bosses[id].GetComponent<Renderer>().bounds.extents.y * bosses[id].transform.localScale.y / 2 + qualPlataforma.GetComponent<Renderer>().bounds.extents.y * qualPlataforma.transform.localScale.y / 2, 0);
        // A boss that is already active stays where it is.
        if (!bosses[id].activeInHierarchy) {
            bosses[id].transform.position = new Vector3(qualPlataforma.transform.position.x + pos.x, qualPlataforma.transform.position.y +
            pos.y, bosses[id].transform.position.z); 
            bosses[id].GetComponent<hpBoss>().Respaw(vidaBoss);
        }

    }

    /// <summary>
    /// Picks the platform with the largest x. On a tie the earlier one stays, and with no platforms
    /// qualPlataforma keeps its old value.
    /// </summary>
    public static void qualPlat() {
        for (int i = 0; i < plataformas1.Length; i++) {
            if (i == 0) {
                qualPlataforma = plataformas1[i]; 
            }
            else {
                if (plataformas1[i].transform.position.x > qualPlataforma.transform.position.x) {
                    qualPlataforma = plataformas1[i];
                }
            }
        }
    }

    void Respaw()
    {
        qualPlat();
        int spawIn = 0;
        // Below level 2 only the regular prefabs can spawn.
        if (fase1.nivelAtual < 2) {
            spawIn = Random.Range(0, inimigos.Length);
        }
        else {
            // The range has one more value than there are rows, and the loop below matches that
            // extra value to the last row, so the last prefab gets two chances out of n + 1.
            spawIn = Random.Range(0, inimigos.Length + inimigosExtras.Length + 1);

        }
        
        for(int y = 0; y < inimigos.Length + inimigosExtras.Length; y ++) {
                if (spawIn == y || (y + 1 == inimigos.Length + inimigosExtras.Length && spawIn == inimigos.Length + inimigosExtras.Length)) {  
                    for (int x = 0; x < 10; x++) {
        if(!inimigosX[y,x].activeInHierarchy)
        {      
            inimigoX = inimigosX[y,x];
         // Setting x to 10 ends the search at the first inactive copy in the row.
         x = 10;   
        } 
    }       
    Vector3 rotac = qualPlataforma.transform.eulerAngles - inimigoX.transform.eulerAngles;
    Vector3 posRna = new Vector3(0, qualPlataforma.GetComponent<Collider2D>().bounds.extents.y, 0);
    // Shifts the spawn point by up to four times plataformaAngulo in either direction, spreading
    // enemies along the platform.
    posRna += qualPlataforma.GetComponent<plataformas>().plataformaAngulo * Random.Range(-4f, 4f);
    Collider2D inimigo = inimigoX.GetComponent<Collider2D>();
    posRna.y -= inimigo.offset.y * inimigoX.transform.localScale.y;
    // Starts from the platform centre, lowered by a fifth of the enemy collider's height, then
    // adds the offsets above.
    inimigoX.transform.position = new Vector3(qualPlataforma.transform.position.x, qualPlataforma.transform.position.y - inimigo.bounds.size.y / 5, inimigoX.transform.position.z) + posRna;
    // Cacti get the platform tilt, a movement direction and their own revive routine; every other
    // enemy revives through inimigoMorte.
    if (inimigoX.tag == "Cacto") {
    inimigoX.transform.Rotate(rotac); 
    inimigoX.GetComponent<enemyAtaque>().moverse = qualPlataforma.GetComponent<plataformas>().plataformaAngulo;
    inimigoX.GetComponent<cactoMorte>().Reviver();
    }
    else {
        inimigoX.GetComponent<inimigoMorte>().Reviver();
    }
     
    inimigoX.SetActive(true);
}
}

    }
}
