/*
 * Stores what the root object touches in the root's component holder, for both triggers and solid
 * contacts.
 */
using UnityEngine;

public class Root_Collision_Controller : MonoBehaviour
{
    [HideInInspector] public Root_Main_Controller rMain;

    private void Awake()
    {
        if(rMain == null) rMain = GetComponent<Root_Main_Controller>();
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
    /// Only records the contact and does nothing else with it.
    /// </summary>
    private void ProcessCollision(GameObject c_gameObj, Collider2D c_collider)
    {
        //Target the collisioned object
        rMain.rSet.CollisionObj = c_gameObj;
        rMain.rSet.ColliderObj = c_collider;
    }

    #endregion
}
