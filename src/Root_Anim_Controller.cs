using UnityEngine;

/// <summary>
/// Has no behaviour: Start and Update are empty.
/// </summary>
public class Root_Anim_Controller : MonoBehaviour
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
