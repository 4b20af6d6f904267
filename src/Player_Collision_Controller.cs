/*
 * Records whatever the player touches and loads the next level when that object is tagged Finish.
 */
using UnityEngine;

public class Player_Collision_Controller : MonoBehaviour
{
    [HideInInspector]public Player_Main_Controller pMain;

    private void Awake()
    {
        if(pMain == null) pMain = GetComponent<Player_Main_Controller>();
    }

    #region COLLISIONS

    private void OnTriggerEnter2D(Collider2D _obj)
    {
        ProcessCollision(_obj.gameObject, _obj);
    }

    private void OnCollisionEnter2D(Collision2D _obj)
    {
        ProcessCollision(_obj.gameObject, _obj.collider);
    }

    /// <summary>
    /// Trigger and solid contacts both end here, so the last touched object is stored the same way
    /// for either.
    /// </summary>
    private void ProcessCollision(GameObject c_gameObj, Collider2D c_collider)
    {
        //Target the collisioned object
        pMain.pSet.CollisionObj = c_gameObj;
        pMain.pSet.ColliderObj = c_collider;

        // The goal's collider stays disabled until enough steps are taken, and a disabled collider
        // raises no contact, so this branch waits on that too.
        if(pMain.pSet.CollisionObj.CompareTag("Finish"))
        {
            Debug.Log("Ganaste!");
            pMain.gameManager.sceneScript.GoToNextLevel();
        }
    }

    #endregion
}
