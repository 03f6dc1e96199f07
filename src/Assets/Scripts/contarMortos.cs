using UnityEngine;

public class contarMortos : MonoBehaviour
{
    public static int inimigosMortos;
    public static int cactosMortos;
    public static int pedrasMortas;
    public static bool BossMorto;
    public static int kunaisPegas;
    public static int pularCactos;
    public static int pulaBolas;
    public static Transform playerT;
    // Start is called before the first frame update
    void Start()
    {
        playerT = GameObject.FindGameObjectWithTag("Player").transform;
        Reiniciar();
    }

    // Update is called once per frame
    void Update()
    {
#if UNITY_EDITOR
        if (Input.GetButtonDown("Jump")) {
            cactosMortos = 30;
            inimigosMortos = 30;
            kunaisPegas = 300;
            pularCactos = 30;
            pulaBolas = 40;
            pedrasMortas = 40;
        }
#endif
    }

    public static void Reiniciar() {
        inimigosMortos = 0;
        cactosMortos = 0;
        kunaisPegas = 0;
        pularCactos = 0;
        pulaBolas = 0;
        pedrasMortas = 0;
        BossMorto = false;
    }

    public static int TodosOsMortos() {
        return inimigosMortos + cactosMortos + pedrasMortas;
    }
}
