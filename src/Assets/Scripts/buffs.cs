using UnityEngine;

public class buffs : MonoBehaviour
{
    //0 nenhum, 1 cristal, 2 gato
    public int xPoder;
    public AudioClip pumaSom;
}
