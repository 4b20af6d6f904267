using UnityEngine;

public class Player_Inputs : MonoBehaviour
{
    [HideInInspector]public Player_Main_Controller pMain;

    //STORE KEY INPUTS FROM PLAYER - STRUCT
    public struct FrameInputs
    {
        public float X,Y;
    }

    //VARIABLE TO SETUP THE STRUCT
    public FrameInputs _inputs;

    //METHOD TO GET KEY INPUTS
    public void GatherInputs()
    {
        // Casting the raw axes to int gives -1, 0 or 1, so readers compare exact values.
        _inputs.X = (int) Input.GetAxisRaw("Horizontal");
        _inputs.Y = (int) Input.GetAxisRaw("Vertical");
    }

    private void Awake()
    {
        if(pMain == null) pMain = GetComponent<Player_Main_Controller>();
    }

    // Update is called once per frame
    void Update()
    {
        GatherInputs();
    }
}
