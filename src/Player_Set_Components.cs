/*
 * Keeps the player's component references and movement settings in one place for the other player
 * scripts. Awake fills them in before any Start runs. The properties only pass values through with
 * no checks.
 */
using UnityEngine;

public class Player_Set_Components : MonoBehaviour
{
    [HideInInspector] public Player_Main_Controller pMain;

    public GameObject pGameObj;
    public Rigidbody2D pRb;
    public SpriteRenderer pSprite;
    public Sprite pActualSprite;
    public Animator pAnimator;

    /// <summary>
    /// The move point is the grid cell the player is heading to, and the last point is the cell it
    /// left, where a root is planted.
    /// </summary>
    [SerializeField] private Transform movePoint, lastPoint;
    [SerializeField] private float moveSpeed;
    /// <summary>
    /// Layers checked before each step; any collider on them blocks the move.
    /// </summary>
    [SerializeField] private LayerMask stopsMovement;

    /// <summary>
    /// Last object and collider touched, written by the collision controller.
    /// </summary>
    [SerializeField] private GameObject collisionObj;
    [SerializeField] private Collider2D colliderObj;

    [SerializeField] private LayerMask winGrid;

    [SerializeField] private float timeKnck;
    [SerializeField] private float timeStampKnck;

    public Transform LastPoint{get{return lastPoint;} set {lastPoint = value;}}
    public Transform MovePoint{get{return movePoint;} set {movePoint = value;}}
    public float MoveSpeed{get{return moveSpeed;} set {moveSpeed = value;}}
    public LayerMask StopsMovement{get{return stopsMovement;} set {stopsMovement = value;}}
    public float TimeKnck{get{return timeKnck;}set{timeKnck = value;}}
    public float TimeStampKnck{get{return timeStampKnck;}set{timeStampKnck = value;}}
    public GameObject CollisionObj{get{return collisionObj;}set {collisionObj = value;}}
    public Collider2D ColliderObj{get{return colliderObj;}set{colliderObj = value;}}
    public LayerMask WinGrid{get{return winGrid;}set{winGrid = value;}}

    /// <summary>
    /// Filling references in Awake lets the walk controller detach the points in its Start.
    /// </summary>
    private void Awake()
    {
        if(pMain == null) pMain = GetComponent<Player_Main_Controller>();
        SetPlayerComponents();
    }

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void SetPlayerComponents()
    {
        if(pRb == null) pRb = GetComponent<Rigidbody2D>(); //Take the rigidbody from the player
        if(pGameObj == null) pGameObj = this.gameObject; //Assign the object
        // GetComponentInChildren checks this object first, then its children.
        if(pAnimator == null) pAnimator = transform.GetComponentInChildren<Animator>();
        if(pSprite == null) pSprite = transform.GetComponentInChildren<SpriteRenderer>();
        // The order of the children matters: child 0 is taken as the move point and child 1 as the
        // last point.
        if(MovePoint == null)MovePoint = gameObject.transform.GetChild(0);
        if(LastPoint == null) LastPoint = gameObject.transform.GetChild(1);
    }
}
