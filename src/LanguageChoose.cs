using UnityEngine;

/// <summary>
/// Its Unity callbacks are empty, so attaching it has no effect at runtime.
/// </summary>
public class LanguageChoose : MonoBehaviour {

    void Start()
    {
    }


    // Update is called once per frame
    void Update()
    {
    }
}
