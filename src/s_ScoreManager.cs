using UnityEngine;

/// <summary>
/// Empty component; only Unity's event stubs are present.
/// </summary>
public class s_ScoreManager : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
