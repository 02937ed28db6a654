/*
 * Drives a racing opponent around a looped track with a NavMeshAgent. Start rolls random speed,
 * turning and acceleration within ranges chosen by the "level" player preference. Once the
 * GameController's Go flag is set, each frame steers toward the current entry of finish and moves
 * on to the next when close. Entering triggers tagged "Lap" counts laps, and at four laps it calls
 * the MenuController's ShowWinLoseScreen with false.
 */
using UnityEngine;

public class Ai : MonoBehaviour
{
    public int lap;
    public float yOffset = 0.5f;
    public bool testing;
    private NavMeshAgent NavAgent;
    private GameObject currentTarget;
    public GameObject[] finish;
    AudioSource audio;
    public AudioClip éxplosion;
    float terrainWidth;
    float terrainLength;
    private int finishNr;
    float xTerrainPos;
    float zTerrainPos;
    GameController Gc;

    void Awake()
    {
        Gc= FindObjectOfType<GameController>();
        audio = GetComponentInChildren<AudioSource>();
        // Each opponent gets its own random opaque tint on its sprite.
        Color color = new Color(Random.value, Random.value, Random.value, 1.0f);
        GetComponentInChildren<SpriteRenderer>().color = color;
    }

    void Start()
    {
        if(PlayerPrefs.GetInt("level")==0)
        {
            NavAgent = GetComponent<NavMeshAgent>();
            // Integer Random.Range excludes its maximum, so speed is a whole number from 18 to 29,
            // while the float overload used for acceleration can return either end.
            NavAgent.speed = Random.Range(18, 30);
            // Faster agents get more acceleration: speed 20 adds 3, so acceleration falls between
            // 44 and 58.
            float acceleracionExtra = NavAgent.speed * 0.15f;
            NavAgent.angularSpeed = Random.Range(190, 240);
            NavAgent.acceleration = Random.Range(41+ acceleracionExtra, 55 + acceleracionExtra);
        }
        else if(PlayerPrefs.GetInt("level") == 1)
        {
            NavAgent = GetComponent<NavMeshAgent>();
            NavAgent.speed = Random.Range(18, 38);
            float acceleracionExtra = NavAgent.speed * 0.15f;
            NavAgent.angularSpeed = Random.Range(190, 240);
            NavAgent.acceleration = Random.Range(41+ acceleracionExtra, 60 + acceleracionExtra);
        }
        else if (PlayerPrefs.GetInt("level") == 2)
        {
            NavAgent = GetComponent<NavMeshAgent>();
            NavAgent.speed = Random.Range(29, 35);
            float acceleracionExtra = NavAgent.speed * 0.15f;
            NavAgent.angularSpeed = Random.Range(190, 240);
            NavAgent.acceleration = Random.Range(49+ acceleracionExtra, 68 + acceleracionExtra);
        }
        else
        {
            // Any level value other than 0, 1 or 2 uses this widest speed range.
            NavAgent = GetComponent<NavMeshAgent>();
            NavAgent.speed = Random.Range(17, 45);
            float acceleracionExtra = NavAgent.speed * 0.15f;
            NavAgent.angularSpeed = Random.Range(190, 240);
            NavAgent.acceleration = Random.Range(41+ acceleracionExtra, 60 + acceleracionExtra);
        }
    }

    void Update()
    {
        if (lap >= 4)
        {
            // This runs on every frame while lap stays at 4 or more, not just once.
            FindObjectOfType<MenuController>().ShowWinLoseScreen(false);
        }

        // Until Go is true the agent is given no destination.
        if (Gc.Go)
        {
            MoveToFinish();
            CheckFinish();
        }     
    }
    void MoveToFinish()
    {
        // Called every frame, so the path to the same waypoint is re-requested continually.
        NavAgent.SetDestination(finish[finishNr].transform.position);
    }
    void CheckFinish()
    {
        // While a path is still being computed, remainingDistance is not reliable, so waypoint
        // advancing waits for it.
        if (!NavAgent.pathPending)
        {
            if (NavAgent.remainingDistance <= 15)
            {
                // Within 15 units the next waypoint is taken, and the index wraps from 6 to 0, so
                // entries 0 to 5 of finish are visited in order.
                finishNr++;
                if (finishNr == 6)
                {
                    finishNr = 0;
                }

                MoveToFinish();

            }

        }

    }

    void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Lap")
        {
            lap++;
        }
    }
}
