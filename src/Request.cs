/*
 * Picks three different foods at random from foodList, spawns a copy of each at the request
 * positions, and hides or shows those copies on demand. requestList spawns a new set on every call
 * and returns the array it filled. showRequest keeps Hide and Show from repeating their work.
 */
using UnityEngine;

public class Request : MonoBehaviour
{
    [SerializeField]
    GameObject[] foodList;
    GameObject[] requestFood = new GameObject[3];
    [SerializeField]
    GameObject[] requestPos;
    [SerializeField]
    int foodCount;
    float timer;
    [SerializeField]
    float time;
    bool showRequest;
    void Start()
    {
        timer = time;
    }
    void Awake()
    {
        showRequest = true;
    }
    // Update is called once per frame
    void Update()
    {
        timer -= Time.deltaTime;
    }


    void SpawnRequest()
    {
        for (int i = 0; i < foodCount; i++)
        {
            requestFood[i] = foodList[Random.Range(0, foodList.Length)];
        }

        // Slot 2 is rerolled until it differs from slot 1, then slot 0 until it differs from both;
        // the loops end only if foodList holds at least three distinct foods.
        while (requestFood[1] == requestFood[2])
        {
            requestFood[2] = foodList[Random.Range(0, foodList.Length)];
        }


        while (requestFood[0] == requestFood[1] || requestFood[0] == requestFood[2])
        {
            requestFood[0] = foodList[Random.Range(0, foodList.Length)];
        }



        for (int i = 0; i < foodCount; i++)
        {
            // Each position entry is replaced by its spawned copy, so hiding, showing and the next
            // spawn's position all use that copy.
            requestPos[i] = Instantiate(requestFood[i], requestPos[i].transform.position, Quaternion.identity);
        }

    }

    public GameObject[] requestList()
    {
        SpawnRequest();
        return requestFood;
    }
    public GameObject[] RequestPosList()
    {
        return requestPos;
    }

    public void HideRequest()
    {
        if (showRequest)
        {
            for (int i = 0; i < requestFood.Length; i++)
            {
                requestPos[i].SetActive(false);
            }

            showRequest = false;
        }
    }

    public void ShowRequest()
    {
        if (!showRequest)
        {
            for (int i = 0; i < requestFood.Length; i++)
            {
                requestPos[i].SetActive(true);
            }

            showRequest = true;
        }
    }
}
