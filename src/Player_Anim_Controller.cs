using UnityEngine;

/// <summary>
/// Flips the sprite from horizontal input. Plays Animator states by name, and a state already
/// running is not restarted.
/// </summary>
public class Player_Anim_Controller : MonoBehaviour
{
    [SerializeField] public Player_Main_Controller pMain;

    // Player Animation States
    public string PLAYER_IDLE = "Player Idle";
    public string PLAYER_WALK = "Player Walk";
    public string PLAYER_DEATH = "Player Death";

    // ESTADO ACTUAL DE LA ANIMACION
    private string currentState;

    void Awake()
    {
        if(pMain == null) pMain = GetComponent<Player_Main_Controller>();
    }
    
    // Update is called once per frame
    void Update()
    {
        // X is only -1, 0 or 1. At zero the sprite keeps its last facing.
        if(pMain.pInputs._inputs.X == -1)
        {
            pMain.pSet.pSprite.flipX = true;
        }
        else if(pMain.pInputs._inputs.X == 1)
        {
            pMain.pSet.pSprite.flipX = false;
        }
    }

    // Función para verificar y actualizar el estado de la animación actual contra el nuevo estado y printear la animacion activa
    public void ChangeAnimationState(string newState)
    {
        //STOP THE SAME ANIMATION FROM INTERRUPTING ITSELF

        if(currentState == newState) return;

        //PLAY THE ANIMATION

        pMain.pSet.pAnimator.Play(newState);

        //REASSIGN THE CURRENT SATE

        currentState = newState;
    }
}
