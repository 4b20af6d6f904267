/*
 * Turns the level's goal on only after the player has taken more recorded steps than the root
 * trail has pieces, and turns it off again when that is no longer true. Update compares those two
 * counts every frame. It then starts or cancels a 0.2 second delay before the tagged Finish
 * collider is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Finish_Controller : MonoBehaviour
{
    GameManager gameManager;

    [SerializeField] GameObject finishObj;
    [SerializeField] Collider2D finishColl;
    /// <summary>
    /// Non-null only while the enable delay is pending, so Update starts one delay at a time and
    /// can cancel it.
    /// </summary>
    Coroutine waitToEnable;

    private void Awake()
    {
        if (gameManager == null) gameManager = GetComponent<GameManager>();

        finishObj = GameObject.FindGameObjectWithTag("Finish");
        finishColl = finishObj.GetComponent<Collider2D>();
        // Starts disabled so touching the goal does nothing until the step condition holds.
        finishColl.enabled = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Example with 3 roots: after the 4th recorded step the count is 4 > 3, so the delay
        // starts.
        if (gameManager.pMain.pWalk.pastPositions.Count > gameManager.pMain.pRTrail.roots.Count && !finishColl.isActiveAndEnabled && waitToEnable == null) waitToEnable = StartCoroutine(WaitToEnable());
        else if (gameManager.pMain.pWalk.pastPositions.Count <= gameManager.pMain.pRTrail.roots.Count && (finishColl.isActiveAndEnabled || waitToEnable != null))
        {
            // Going back below the threshold cancels a pending delay and disables the collider at
            // once.
            if (waitToEnable != null) StopCoroutine(waitToEnable);
            waitToEnable = null;
            finishColl.enabled = false;
        }
    }

    IEnumerator WaitToEnable()
    {
        yield return new WaitForSeconds(0.2f);
        finishColl.enabled = true;
        // Cleared so a later rise in the step count can start a fresh delay.
        waitToEnable = null;
    }
}
