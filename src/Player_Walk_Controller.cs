/*
 * Moves the player one grid cell at a time and lets it undo steps. Each step records the cell
 * being left in pastPositions. After 0.2 seconds the root trail plants a root there. Pressing K
 * removes a root, sends the player back to the last point and drops the newest recorded cell. The
 * leaveRoot and pickRoot flags block new steps and repeated undos while their delays run.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player_Walk_Controller : MonoBehaviour
{
    [HideInInspector] public Player_Main_Controller pMain;

    //bool to trigger last position assignation for the path finder
    bool leaveRoot;

    /// <summary>
    /// True during the 0.05 second undo delay, so holding or repeating K cannot start a second
    /// undo.
    /// </summary>
    [SerializeField] bool pickRoot;

    /// <summary>
    /// Cells left, oldest first. The goal controller compares their count with the root count.
    /// </summary>
    [SerializeField] public List<Vector3> pastPositions;
    /// <summary>
    /// Steps recorded minus undos, clamped at 0. After a decrement it is used as the index to
    /// remove.
    /// </summary>
    [SerializeField] public int pastPosArrPos;

    /// <summary>
    /// Spawn position, used as the previous cell once no steps are left.
    /// </summary>
    public Vector3 _startPosALL;

    private void Awake()
    {
        if(pMain == null) pMain = GetComponent<Player_Main_Controller>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Detached so that moving the player does not drag its own targets along.
        pMain.pSet.MovePoint.parent = null;
        pMain.pSet.LastPoint.parent = null;
        leaveRoot = false;
        pickRoot = false;

        pastPosArrPos = 0;

        _startPosALL = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        HandleWalkingGridDir();
        HandleGoBack();
    }

    private void HandleWalkingGridDir()
    {
        // MoveTowards never overshoots and lands exactly on the target, which the exact zero
        // distance checks rely on.
        transform.position = Vector3.MoveTowards(transform.position, pMain.pSet.MovePoint.position, pMain.pSet.MoveSpeed * Time.deltaTime);
        // New input is taken only on arrival and after the previous root has been planted.
        if(Vector3.Distance(transform.position, pMain.pSet.MovePoint.position) == 0 && !leaveRoot)
        {
            //Hariz
            if(Mathf.Abs(pMain.pInputs._inputs.X) == 1f)
            {
                // Probes a 0.2 radius circle at the centre of the next cell. Horizontal is tested
                // first, so diagonal input moves sideways.
                if(!Physics2D.OverlapCircle(pMain.pSet.MovePoint.position + new Vector3(pMain.pInputs._inputs.X, 0f, 0f), .2f, pMain.pSet.StopsMovement))
                {
                    leaveRoot = true;
                    // Runs before the move point shifts, so the cell being left is what gets
                    // saved.
                    SavePlayerLastPos();
                    StartCoroutine(waitToLeaveRoot());
                    pMain.pSet.MovePoint.position += new Vector3(pMain.pInputs._inputs.X, 0f, 0f);
                }
            }
            //Vertica
            else if(Mathf.Abs(pMain.pInputs._inputs.Y) == 1f)
            {
                if(!Physics2D.OverlapCircle(pMain.pSet.MovePoint.position + new Vector3(0f, pMain.pInputs._inputs.Y, 0f), .2f, pMain.pSet.StopsMovement))
                {
                    leaveRoot = true;
                    SavePlayerLastPos();
                    StartCoroutine(waitToLeaveRoot());
                    pMain.pSet.MovePoint.position += new Vector3(0f, pMain.pInputs._inputs.Y, 0f);
                }
            } 
        }
    }

    private void SavePlayerLastPos()
    {
        //Assign the last pos to the root controller
        pMain.pSet.LastPoint.position = pMain.pSet.MovePoint.position;
        // Example with 3 roots: after step 3, pastPosArrPos is 3 > 2, so m = 3-3-1 = -1 and is
        // clamped to 0. After step 5, m = 1.
        pastPositions.Add(pMain.pSet.LastPoint.position);
        pastPosArrPos += 1; //Aumentamos la variable
        if(pastPosArrPos > pMain.pRTrail.roots.Count-1)
        {
            int m = (pastPosArrPos) - pMain.pRTrail.roots.Count - 1;
            if(m < 0)
            {
                m = 0;
            }
            pMain.pRTrail.RTail = pastPositions[m]; //Assign replanted root
        }
    }

    /// <summary>
    /// After 0.2 seconds a root is placed at the last point and stepping is allowed again.
    /// </summary>
    IEnumerator waitToLeaveRoot()
    {
        yield return new WaitForSeconds(.2f);
        pMain.pRTrail.LeaveARoot();
        leaveRoot = false;
    }

    private void HandleGoBack()
    {
        // Undo works only while standing still on the move point.
        if(Vector3.Distance(transform.position, pMain.pSet.MovePoint.position) == 0 && !(pickRoot) && Input.GetKeyDown(KeyCode.K))
        {
            // Nothing to undo when standing at spawn with no steps recorded.
            if(_startPosALL == transform.position && pastPosArrPos == 0) return;
            pickRoot = true;
            pastPosArrPos -= 1; //Disminuimos la variable
            if(pastPosArrPos < 0)
            {
                pastPosArrPos = 0;
            }
            // Called before the list shrinks, so RemoveRoot still sees the entry about to be
            // removed.
            pMain.pRTrail.RemoveRoot(); //Disminuir flores - olvidar flores
            StartCoroutine(waitUntilMoveBack());
        }
    }

    IEnumerator waitUntilMoveBack()
    {
        yield return new WaitForSeconds(.05f);

        // The player walks back to the cell it last left.
        pMain.pSet.MovePoint.position = pMain.pSet.LastPoint.position;
        // Example: cells [A,B,C] and last point C. The player goes back to C, the last point
        // becomes B, and index 2 (C) is removed, leaving [A,B].
        int m = pastPositions.Count-2; //-2 para obtener el penultimo
        if(m < 0)
        {
            m = 0;
        }

        if(pastPositions.Count == 0)
        {
            pMain.pSet.LastPoint.position = pMain.pWalk._startPosALL;
        }
        else
        {
            pMain.pSet.LastPoint.position = pastPositions[m];
        }

        // The index equals Count-1 when the counter and the list stay in step.
        pastPositions.RemoveAt(pastPosArrPos);
        pickRoot = false;
    }
}
