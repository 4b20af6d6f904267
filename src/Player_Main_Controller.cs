/*
 * Acts as the player's hub: each player script finds this component on its own object and reaches
 * its siblings and the game manager through these fields. Awake fills only the references left
 * empty, so Inspector assignments take priority.
 */
using UnityEngine;

public class Player_Main_Controller : MonoBehaviour
{
    public GameManager gameManager;

    [Header("Player Scripts")]
    public Player_Set_Components pSet;
    public Player_Inputs pInputs;
    public Player_Collision_Controller pColl;
    public Player_Anim_Controller pAnim;
    public Player_Walk_Controller pWalk;
    public Root_Trail_Controller pRTrail;

    void Awake()
    {
        // Searched in the whole scene, while every other reference must sit on this same
        // GameObject.
        if(gameManager == null) gameManager = FindObjectOfType<GameManager>();
        if(pSet == null) pSet = GetComponent<Player_Set_Components>();
        if(pInputs == null) pInputs = GetComponent<Player_Inputs>();
        if(pColl == null) pColl = GetComponent<Player_Collision_Controller>();
        if(pAnim == null) pAnim = GetComponent<Player_Anim_Controller>();
        if(pWalk == null) pWalk = GetComponent<Player_Walk_Controller>();
        if(pRTrail == null) pRTrail = GetComponent<Root_Trail_Controller>();
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
