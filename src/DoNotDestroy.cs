using UnityEngine;

/// <summary>
/// Every component on this object survives scene loads along with it.
/// </summary>
public class DoNotDestroy : MonoBehaviour
{
    void Awake()
    {
        //Since this object comes from the menu, it cannot be destroyed wwhen loading the level scene
        DontDestroyOnLoad(this.gameObject);
    }
}
