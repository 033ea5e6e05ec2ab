using CodeStage.AntiCheat.Storage;
using UnityEngine;
using Mad2D;


public class Destroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Removes its own object at its first Start, so it exists only until then.
        Destroy(gameObject);
    }
}
