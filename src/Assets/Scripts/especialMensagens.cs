using UnityEngine;

/// <summary>
/// Holds only a speed multiplier; its update methods are empty.
/// </summary>
public class especialMensagens : MonoBehaviour
{
   public float speedMult = 1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }
}
