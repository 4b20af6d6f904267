/*
 * Keeps the root's component references and its growth and reach settings. The properties only
 * pass values through. Awake finds the components, and Start sets the separation from the sprite.
 */
using UnityEngine;

public class Root_Set_Components : MonoBehaviour
{
    [HideInInspector] public Player_Main_Controller pMain;
    
    Rigidbody2D rRb;
    GameObject rGameObj;
    Animator rAnimator;
    [SerializeField] SpriteRenderer rSprite;
    Collider2D colliderObj;
    GameObject collisionObj;

    /// <summary>
    /// Found among this object and its children when not assigned.
    /// </summary>
    [SerializeField] public LineRenderer rlineRend;

    /// <summary>
    /// Tuning values, read and written only through the properties below.
    /// </summary>
    [SerializeField] float growthSpeed;
    [SerializeField] float rootSeparation;
    [SerializeField] int rlength;
    [SerializeField] float maxReachDis;
    [SerializeField] float maxRadius;
    [SerializeField] bool reachNretreat;

    public Collider2D ColliderObj{get{return colliderObj;}set{colliderObj = value;}}
    public GameObject CollisionObj{get{return collisionObj;}set{collisionObj = value;}}
    public int Rlength{get{return rlength;} set{rlength = value;}}
    public LineRenderer RlineRend{get{return rlineRend;}set{rlineRend = value;}}
    public bool ReachNRetreat{get{return reachNretreat;}set{reachNretreat = value;}}
    public float GrowthSpeed{get{return growthSpeed;}set{growthSpeed = value;}}
    public float RootSeparation{get{return rootSeparation;}set{rootSeparation = value;}}
    public float MaxReachDis{get{return maxReachDis;}set{maxReachDis = value;}}
    public float MaxRadius{get{return maxRadius;}set{maxRadius = value;}}

    private void Awake()
    {
        SetRootComponents();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Replaces any Inspector value with half the sprite's width, for example a width of 1
        // gives 0.5. It needs rSprite found in Awake.
        RootSeparation = rSprite.size.x/2f;
    }

    private void SetRootComponents()
    {
        if(rRb == null) rRb = GetComponent<Rigidbody2D>(); //Take the rigidbody from the player
        if(rGameObj == null) rGameObj = this.gameObject; //Assign the object
        if(rAnimator == null) rAnimator = GetComponentInChildren<Animator>();
        // GetComponentInChildren checks this object first, then its children.
        if(rSprite == null) rSprite =  GetComponentInChildren<SpriteRenderer>();
        if(rlineRend == null) rlineRend =  GetComponentInChildren<LineRenderer>();
    }
}
