/*
 * Runs a memory round: a three-food request is shown, hidden once rememberTime runs out, and the
 * player then clicks three foods that are compared slot by slot with it. Each frame, Update reads
 * clicks first, then counts both timers down, then lets RequestShowControl switch between the
 * showing, clickable and paused phases. A finished comparison sets resetState. The request then
 * stays shown and clicks stay off until pauseTimer runs out, when the old picks are cleared and a
 * new request is spawned.
 */
using UnityEngine;
public class GM : MonoBehaviour
{

    [SerializeField]
    Request theRequest;
    [SerializeField]
    FoodClicked[] theFoodObject;
    [SerializeField]
    GameObject[] theFoodScript;
    GameObject[] theRequestList;
    GameObject[] theRequestPosList;
    [SerializeField]
    GameObject[] playerPickPos;
    /// <summary>
    /// Slots fill in click order; slot i takes the theFoodScript entry at the clicked FoodClicked's
    /// index, so the two arrays must be paired by index.
    /// </summary>
    GameObject[] thePlayerInputList = new GameObject[3];
    GameObject[] playerPickObject = new GameObject[3];
    [SerializeField]
    GameObject[] tickCrossSprites = new GameObject[2];
    GameObject[] tickCrossObject = new GameObject[3];
    [SerializeField]
    float rememberTime = 5f;
    float timer;
    [SerializeField]
    float pauseTime = 5f;
    float pauseTimer;
    [SerializeField]
    int gameStage = 1;
    bool endStage;
    int coinGained;
    [SerializeField]
    int coinForThisStage;

    [SerializeField]
    AudioSource[] theSFX;
    private int currentStage;
    private bool resetState = false;

    // Start is called before the first frame update
    void Start()
    {
        timer = rememberTime;
        pauseTimer = pauseTime;
        GetRequest();
    }

    // Update is called once per frame
    void Update()
    {
        GetPlayerInput();
        timer -= Time.deltaTime;
        pauseTimer -= Time.deltaTime;
        RequestShowControl();
    }

    void GetRequest()
    {
        theRequestList = theRequest.requestList();
        theRequestPosList = theRequest.RequestPosList();
    }
    void RequestShowControl()
    {
        // While paused this runs every frame, so timer is held at rememberTime and the hide branch
        // below cannot fire until the pause ends.
        if (resetState)
        {
            theRequest.ShowRequest();
            timer = rememberTime;

            for (int i = 0; i < theFoodObject.Length; i++)
            {
                theFoodObject[i].clicked = false;
                theFoodObject[i].ableToClick = false;
            }
        }
        // Once endStage is set this branch stops, so after the last stage the foods never become
        // clickable again.
        if (timer <= 0 && !endStage)
        {
            theRequest.HideRequest();
            for (int i = 0; i < theFoodObject.Length; i++)
            {
                theFoodObject[i].clicked = false;
                theFoodObject[i].ableToClick = true;
            }

            timer = rememberTime;
        }

        // Clearing and spawning happen before resetState drops, so the next frame starts a fresh
        // remember phase with a full timer.
        if (resetState && pauseTimer <= 0)
        {
            CleanAllInput();
            timer = rememberTime;
            GetRequest();
            resetState = false;
        }
    }

    void GetPlayerInput()
    {
        for (int i = 0; i < theFoodObject.Length; i++)
        {

            if (theFoodObject[i].clicked)
            {

                // Slots fill strictly in order 0, 1, 2; a slot is tried only when every earlier
                // one is filled.
                if (theFoodScript[i] != thePlayerInputList[0] && thePlayerInputList[0] == null)
                {
                    thePlayerInputList[0] = theFoodScript[i];
                    playerPickObject[0] = Instantiate(theFoodObject[i].GetFood(), playerPickPos[0].transform.position, Quaternion.identity);
                    // The break takes at most one new pick per frame. The clicked flag stays true,
                    // but a food already picked does not fill another slot.
                    break;

                }
                else if (theFoodScript[i] != thePlayerInputList[0] &&
                  thePlayerInputList[0] != null && thePlayerInputList[1] == null)
                {
                    thePlayerInputList[1] = theFoodScript[i];
                    playerPickObject[1] = Instantiate(theFoodObject[i].GetFood(), playerPickPos[1].transform.position, Quaternion.identity);
                    break;

                }
                else if (theFoodScript[i] != thePlayerInputList[0] &&
                 theFoodScript[i] != thePlayerInputList[1] &&
                 thePlayerInputList[0] != null && thePlayerInputList[1] != null && thePlayerInputList[2] == null)
                {
                    thePlayerInputList[2] = theFoodScript[i];
                    playerPickObject[2] = Instantiate(theFoodObject[i].GetFood(), playerPickPos[2].transform.position, Quaternion.identity);
                    break;
                }
            }
        }
        if (thePlayerInputList[2] != null && !resetState)
        {
            CompareFood();
        }

    }
    void CompareFood()
    {
        if (thePlayerInputList[2] != null && !resetState)
        {
            bool[] samePlace = { false, false, false };
            for (int i = 0; i < thePlayerInputList.Length; i++)
            {
                // Compares by object identity with what Request picked from its foodList, so a
                // theFoodScript entry matches only if it is that same object.
                if (thePlayerInputList[i] == theRequestList[i])
                {
                    print((i + 1) + " is same");
                    samePlace[i] = true;
                }
            }
            // For example, request A,B,C against picks A,C,B gives a tick at slot 0 and crosses at
            // slots 1 and 2.
            for (int i = 0; i < samePlace.Length; i++)
            {
                if (samePlace[i])
                {

                    tickCrossObject[i] = Instantiate(tickCrossSprites[0], playerPickPos[i].transform.position, Quaternion.identity);
                }
                else
                {

                    tickCrossObject[i] = Instantiate(tickCrossSprites[1], playerPickPos[i].transform.position, Quaternion.identity);
                }
            }
            // Coins come only when all three are in the right order.
            if (samePlace[0] && samePlace[1] && samePlace[2])
            {
                theSFX[0].Play();
                coinGained += coinForThisStage;
            }
            else
            {
                theSFX[1].Play();
            }
            ResetGameState();
        }

    }

    void EndGame()
    {
        if (endStage)
        {
            print(coinGained + " coins gained");
        }
    }

    /// <summary>
    /// currentStage starts at 0, so with gameStage 3 the third comparison sets endStage. Clicks are
    /// turned off here so that no picks arrive during the pause.
    /// </summary>
    void ResetGameState()
    {
        pauseTimer = pauseTime;
        currentStage++;

        if (currentStage >= gameStage)
        {
            endStage = true;
            EndGame();
        }
        print("reseting");
        for (int i = 0; i < theFoodObject.Length; i++)
        {
            theFoodObject[i].clicked = false;
            theFoodObject[i].ableToClick = false;
        }
        resetState = true;
    }

    /// <summary>
    /// This runs only after a comparison, when all three pick copies and marks exist, and it hides
    /// them rather than destroying them. theRequestList is the array Request returned, so nulling
    /// it also clears Request's own picks.
    /// </summary>
    void CleanAllInput()
    {
        for (int i = 0; i < thePlayerInputList.Length; i++)
        {
            thePlayerInputList[i] = null;
            tickCrossObject[i].SetActive(false);
            theRequestList[i] = null;
            theRequestPosList[i].SetActive(false);
            playerPickObject[i].SetActive(false);

        }
    }

}
