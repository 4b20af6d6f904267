/*
 * Acts as the root's hub: the root scripts find it on their own object and reach each other and
 * the game manager through these fields, filling only the empty ones.
 */
using UnityEngine;

public class Root_Main_Controller : MonoBehaviour
{
    public GameManager gameManager;

    [Header("Root Scripts")]
    public Root_Set_Components rSet;
    public Root_Collision_Controller rColl;
    public Root_Check_Controller rCheck;
    public Root_Anim_Controller rAnim;

    void Awake()
    {
        if(gameManager == null) gameManager = FindObjectOfType<GameManager>();
        if(rSet == null) rSet = GetComponent<Root_Set_Components>();
        if(rColl == null) rColl = GetComponent<Root_Collision_Controller>();
        if(rCheck == null) rCheck = GetComponent<Root_Check_Controller>();
        if(rAnim == null) rAnim = GetComponent<Root_Anim_Controller>();
    }
}
