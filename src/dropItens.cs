/*
 * Drops one weighted random item when the enemy's inimigoMorte is dead. It switches the animator
 * from "morte" to "drop", stops the body falling and spinning, and picks an item index by
 * cumulative chances. It then reuses an inactive pooled copy or instantiates a new one. dropou
 * keeps this to one drop per visibility cycle, and OnBecameVisible clears it.
 */
using UnityEngine;

public class dropItens : MonoBehaviour
{
    public GameObject[] itens;
    public int[] chances;
    inimigoMorte morte;

    int kDrop;
    bool dropou;

    Rigidbody2D corpo;
    GameObject itemX;
    GameObject[][] itensX;
    int[] quantosForam;
    int auxChances;
    float tempoX;

    void Start()
    {
        morte = GetComponent<inimigoMorte>();
        corpo = GetComponent<Rigidbody2D>();
        for (int i = 0; i < chances.Length; i++)
            kDrop += chances[i];

        quantosForam = new int[itens.Length];
        itensX = new GameObject[itens.Length][];
        for (int i = 0; i < itens.Length; i++)
        {
            itensX[i] = new GameObject[10];
            quantosForam[i] = 0;
        }
    }

    void Update()
    {
        if (morte.isDie && !dropou)
        {
            morte.animator.SetBool("morte", false);
            morte.animator.SetBool("drop", true);
            auxChances = 0;
            Respaw();
        }
    }

    void OnBecameVisible()
    {
        dropou = false;
        corpo.gravityScale = 2;
        tempoX = 0;
    }
    void Respaw()
    {
        corpo.gravityScale = 0;
        transform.rotation = Quaternion.identity;
        corpo.constraints = RigidbodyConstraints2D.FreezeRotation;
        int sorteio = Random.Range(0, kDrop);
        for (int i = 0; i < itens.Length; i++)
        {
            // auxChances holds the sum of earlier chances. For example, chances {50, 30, 20} give
            // kDrop 100; a draw of 65 fails 50 > 65, then 30 + 50 = 80 > 65 picks index 1.
            if (chances[i] + auxChances > sorteio)
            {
                bool jaFoi = false;
                if (itensX[i][0] != null)
                {
                    for (int j = 0; j < itensX[i].Length; j++)
                    {
                        if (itensX[i][j] && !itensX[i][j].activeInHierarchy)
                        {
                            itemX = itensX[i][j];
                            j = itensX[i].Length;
                            jaFoi = true;
                        }
                    }
                    if (jaFoi)
                    {
                        itemX.transform.position = transform.position;
                        itemX.SetActive(true);
                    }
                }
                // New copies fill that item type's 10 pool slots in order, with quantosForam
                // tracking the next free slot.
                if (!jaFoi)
                {
                    itensX[i][quantosForam[i]] = Instantiate(itens[i], new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
                    quantosForam[i]++;
                }
                // Ending the loop here also skips the auxChances update below.
                i = itens.Length;
                dropou = true;
            }
            if (i < itens.Length)
                auxChances += chances[i];
        }
    }
}
