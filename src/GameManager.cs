/*
 * Holds the current game state and the shared references that other scripts reach through it: the
 * player hub, the root hub, the goal controller and the scene loader.
 */
using UnityEngine;

public enum GameState
{
    Pause,
    GamePlay,
    InAMenu
}

public class GameManager : MonoBehaviour
{
    GameState actState;

    [HideInInspector]public Player_Main_Controller pMain;
    [HideInInspector]public Root_Main_Controller rMain;
    [HideInInspector]public Finish_Controller fController;

    [SerializeField] public NextSceneIs sceneScript;

    public GameState ActState{get{return actState;} set {actState = value;}}

    void Awake()
    {
        // Only empty fields are filled, so references set in the Inspector win. The goal
        // controller and scene loader are taken from this object, and the hubs are searched in the
        // scene.
        if(fController == null) fController = GetComponent<Finish_Controller>();
        if(pMain == null) pMain = FindObjectOfType<Player_Main_Controller>();
        if(rMain == null) rMain = FindObjectOfType<Root_Main_Controller>();
        if(sceneScript == null) sceneScript = GetComponent<NextSceneIs>();
    }
}
