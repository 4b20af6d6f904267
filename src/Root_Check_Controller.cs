using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects this object's children as root pieces. The first child is the tip.
/// </summary>
public class Root_Check_Controller : MonoBehaviour
{
    [HideInInspector]public Root_Main_Controller rMain;

    [SerializeField] public List<Transform> roots;
    [SerializeField] Transform rootBase, rootTip;
    public Vector3[] rootsPos;

    public Transform RootBase{get{return rootBase;} set{rootBase = value;}}
    public Transform RootTip{get{return rootTip;}set{rootTip = value;}}

    private void Awake()
    {
        if(rMain == null) rMain = GetComponent<Root_Main_Controller>();
    }

    // Start is called before the first frame update
    void Start()
    {
        GetRootPieces(); //Traer las partes de la raiz
        // rootsPos gets one slot per piece. GetRootPieces needs at least one child, because it
        // reads roots[0].
        rMain.rCheck.rootsPos = new Vector3[rMain.rCheck.roots.Count]; //Size de roots for size of list
    }

    private void GetRootPieces()
    {
        foreach(Transform child in gameObject.transform) roots.Add(child);
        RootTip = roots[0];
    }
}
