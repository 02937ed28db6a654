/*
 * Moves a tutorial character toward a target chosen among objects tagged "AiOrPlayer", with
 * randomly rolled NavMeshAgent settings. A coroutine re-picks the target every few seconds using
 * the strategy selected by TargetMode, while Update keeps setting the agent's destination to the
 * current target's position. Touching an object whose tag contains "Destroy" releases an explosion
 * child and destroys the character, except in scenes whose name contains "Game1".
 */
using UnityEngine;
using System.Collections;

public class AiTut : MonoBehaviour
{
    public float yOffset = 0.5f;
    private NavMeshAgent NavAgent;
    private GameObject currentTarget;

    public int TargetMode;


    private Terrain terrain;

    float terrainWidth;
    float terrainLength;
    float xTerrainPos;
    float zTerrainPos;


    void Awake()
    {
        Color color = new Color(Random.value, Random.value, Random.value, 1.0f);
        GetComponentInChildren<SpriteRenderer>().color = color;
    }

    void Start()
    {
        NavAgent = GetComponent<NavMeshAgent>();
        // Integer ranges exclude the maximum, so speed is 7 to 23 and acceleration 1 to 14.
        NavAgent.speed = Random.Range(7, 24);
        NavAgent.angularSpeed = Random.Range(80, 140);
        NavAgent.acceleration = Random.Range(1, 15);

        
        // Requires a scene object named "Terrain" that carries a Terrain component.
        terrain = GameObject.Find("Terrain").GetComponent<Terrain>();


        StartCoroutine(Target());
    }

    void Update()
    {
        FindAndKill();
    }

    /// <summary>
    /// Picks a target, waits 2 to 6 seconds, then starts a new copy of itself and ends, so picks
    /// repeat for the object's lifetime.
    /// </summary>
    IEnumerator Target()
    {
        currentTarget = FindEnemy();
        yield return new WaitForSeconds(Random.Range(2, 7));
        StartCoroutine(Target());
    }

    void FindAndKill()
    {
        // With no target, as in mode 5, the default case or no candidates, the agent keeps its
        // last destination.
        if (currentTarget != null)
        {
            NavAgent.SetDestination(currentTarget.transform.position);
        }
        
    }

    GameObject FindEnemy()
    {

        // The array includes this object when it has the same tag, which is why the modes exclude
        // gameObject.
        GameObject[] ojetives = GameObject.FindGameObjectsWithTag("AiOrPlayer");

        GameObject target = null;
        float distanceTemp = Mathf.Infinity;
        Vector3 position = transform.position;


        // Values outside 1 to 5 fall to default and return null.
        switch (TargetMode)
        {
            case 1:
                //quien esta mas cerca
                foreach (GameObject go in ojetives)
                {
                    if (go != gameObject)
                    {
                        Vector3 diff = go.transform.position - position;
                        // Squared distance keeps the same ordering as true distance without a
                        // square root, so targets 3 and 4 units away compare as 9 and 16.
                        float distanceEnemy = diff.sqrMagnitude;
                        if (distanceEnemy < distanceTemp)
                        {
                            target = go;
                            distanceTemp = distanceEnemy;
                        }
                    }

                }

                break;

            case 2:
                //enemy random
                GameObject goRandom = ojetives.Length > 0 ? ojetives[Random.Range(0, ojetives.Length)] : null;
                // Drawing itself triggers a fresh pick through a recursive call while another is tagged.
                if (goRandom != gameObject)
                {
                    target = goRandom;
                }
                else if (ojetives.Length > 1)
                {
                    // If this object is the only tagged one, no retry happens and target stays
                    // null.
                    target = FindEnemy();
                }

                break;

            case 3:
                // Same random pick as mode 2, including the retry when it draws itself.
                GameObject goLife = ojetives.Length > 0 ? ojetives[Random.Range(0, ojetives.Length)] : null;
                if (goLife != gameObject)
                {
                    target = goLife;
                }
                else if (ojetives.Length > 1)
                {
                    target = FindEnemy();
                }

                break;

            case 4:
                //player
                target = GameObject.Find("PLayer");

                break;

            case 5:
                //nada, roamimg
                target = null;

                break;
            default:
                break;
        }

        return target;

    }

    void OnCollisionEnter(Collision collision)
    {
        // Collisions do nothing in any scene whose name contains "Game1".
        if (Application.loadedLevelName.Contains("Game1")) return;

        if (collision.gameObject.tag.Contains("Destroy"))
        {
            // The child is unparented before Destroy so the explosion outlives this object, and a
            // child named "Explosion" must exist.
            GameObject tempExplosión = gameObject.transform.FindChild("Explosion").gameObject;
            tempExplosión.transform.parent = null;
            tempExplosión.SetActive(true);
            Destroy(transform.gameObject);
        }


    }


}
