using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Reuses a fixed pool of root objects as a trail behind the player. Shows how many are left as X
/// followed by the count.
/// </summary>
public class Root_Trail_Controller : MonoBehaviour
{
    [HideInInspector]public Player_Main_Controller pMain;

    [SerializeField] public List<Transform> roots;
    [SerializeField] Vector3 rTail;

    [SerializeField] int actualRootArrPos;
    [SerializeField] int pastRootArrPos;

    [SerializeField] Text textRoots;
    int nmbrOfRoots;
    string letrasRoots;

    [SerializeField] Transform rootTrail;

    public Vector3 RTail{get{return rTail;}set{rTail = value;}}

    private void Awake()
    {
        if(pMain == null) pMain = GetComponent<Player_Main_Controller>();
        // Needs a Text somewhere under this object, since Start writes to it.
        textRoots = transform.GetComponentInChildren<Text>();
    }

    // Start is called before the first frame update
    void Start()
    {
        actualRootArrPos = 0; //Aseguramos que el array arranque en 0
        GetRoots(); //Traer la raices de la lista y hacerla independiente
        pastRootArrPos = roots.Count - 1; //Aseguramos que siempre empezemos desde el final

        nmbrOfRoots = roots.Count; //Seteamos la cantidad de raices en el inicio
        letrasRoots = "X" + nmbrOfRoots.ToString();
        textRoots.text = letrasRoots; //Asignamos el valor de raices al texto
    }

    // Update is called once per frame
    void Update()
    {
        if(nmbrOfRoots < 0) return;
        textRoots.text = letrasRoots;
    }

    private void GetRoots()
    {
        // Roots come from rootTrail's children. They are detached so they stay where planted, and
        // hidden until used.
        foreach(Transform child in rootTrail) roots.Add(child);
        for (int i = 0; i < roots.Count; i++) roots[i].parent = null; //Hacer las raices independientes
        //Seteamos por defecto desactivar las raices
        for(int i = 0; i < roots.Count; i++) roots[i].gameObject.SetActive(false);
    }

    public void LeaveARoot()
    {
        if(actualRootArrPos <= roots.Count-1)
        {
            if(!roots[actualRootArrPos].gameObject.activeInHierarchy) roots[actualRootArrPos].gameObject.SetActive(true); //Activar la visual del array
            PlantRoot();
        }
    }

    private void PlantRoot()
    {
        //Reubicar la raiz
        roots[actualRootArrPos].position = pMain.pSet.LastPoint.position;
        //Buscar otro punto de donde plantar la nueva raiz
        actualRootArrPos += 1; //Aumentamos la variable
        pastRootArrPos = actualRootArrPos - 1; //Actualizamos la anterior raiz
        
        // The count can go below zero. The label stops at X0, and Update then stops refreshing it.
        nmbrOfRoots -= 1; //Le damos un numero a restar
        //Solo va a llegar a 0 o mayor el numero
        if(nmbrOfRoots >= 0)
        {
            letrasRoots = "X" + nmbrOfRoots.ToString();
        }

        //Reseteamos la variable en caso de que sobrepase el array
        if(actualRootArrPos > roots.Count-1)
        {
            // The index wraps, so with 3 roots the fourth step moves root 0 to the new cell.
            actualRootArrPos = 0;
        }
        else if(actualRootArrPos < 0)
        {
            actualRootArrPos = roots.Count-1;
        }

        if(pastRootArrPos < 0)
        {
            pastRootArrPos = 0;
        }
    }

    public void RemoveRoot()
    {
        actualRootArrPos -= 1; //Disminuimos la variable
        pastRootArrPos = actualRootArrPos - 1; //Actualizamos la anterior raiz
        // Same tail index the walker uses. pastPosArrPos is already lowered here, and 5 roots with
        // 7 give 1, clamped at 0.
        int m = (pMain.pWalk.pastPosArrPos) - roots.Count - 1;

        // Capped at the pool size, so the label never shows more roots than exist.
        if(nmbrOfRoots < roots.Count)
        {
            nmbrOfRoots += 1;
            letrasRoots = "X" + nmbrOfRoots.ToString();
        }

        //Reseteamos la variable en caso de que sobrepase el array
        if(actualRootArrPos < 0)
        {
            // Stepping back from index 0 wraps to the last root.
            actualRootArrPos = roots.Count-1;
        }

        if(pastRootArrPos < 0)
        {
            pastRootArrPos = roots.Count-1;
        }

        if(m < 0)
        {
            m = 0;
        }

        //Regresar la raiz a su posicion anterior
        if(pMain.pWalk.pastPositions.Count <= roots.Count)
        {
            // pastPositions still holds the step being undone, because the walker removes it after
            // its delay. Within the pool size, the root returns to RTail and is hidden.
            roots[actualRootArrPos].position = RTail;
            if(pMain.pWalk.pastPositions.Count == 0)
            {
                RTail = pMain.pWalk._startPosALL;
            }
            else
            {
                RTail = pMain.pWalk.pastPositions[m];
            }
            if(roots[actualRootArrPos].gameObject.activeInHierarchy) roots[actualRootArrPos].gameObject.SetActive(false);
        }
        else
        {
            // With more steps than roots, the root stays visible and moves back to the older tail
            // cell.
            roots[actualRootArrPos].position = RTail;
            RTail = pMain.pWalk.pastPositions[m];
        }
    }
}
