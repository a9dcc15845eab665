/*
 * Tracks the player car's progress round a circuit of waypoints, ranks it against every object
 * tagged "Vehicle", and ends the race in one of three ways: finishing a lap, running out of
 * rivals, or a countdown running out. FixedUpdate drives Navigation, which advances
 * currentWaypoint, lap and totalWaypointPassed. Each Update rebuilds the rival list, recomputes
 * posi from totalWaypointPassed and writes it to PlayerPrefs "PlayerPos", which the lap-end check
 * in Navigation then reads back. Each ending shows the WinorFail panel and, three seconds later,
 * calls Newfunc2, Newfunc3 or Newfunc4, which set "LevelNumber" and reload the PlayScreen scene.
 * Collisions and resetcarSide give a slow-motion crash, then put the car back on the previous
 * waypoint facing the current one.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapPosition : MonoBehaviour
{
    /// <summary>
    /// Refilled every Update, so an array index does not stay tied to the same car from frame to
    /// frame.
    /// </summary>
    private GameObject[] AICars;
    int[]AI2;
    public Text pos;
    /// <summary>
    /// Race position shown to the player: 1 plus the number of rivals counted as ahead, kept
    /// between frames and adjusted by the flag logic in Update.
    /// </summary>
    int posi = 1;
    private RCCCarControllerV2 carController;
    public Text lapNumb;
    private int PlayerPos;
    public GameObject WinorFail;
    public Sprite failed, win;
    public Text WFText;

    #region Variables

    // Waypoint progress and pass radius.
    private RCCAIWaypointsContainer waypointsContainer;
    /// <summary>
    /// Index into waypointsContainer.waypoints of the waypoint being driven to. It wraps to 0 at
    /// the end of the list, and the reset methods also use it to find the previous waypoint.
    /// </summary>
    public int currentWaypoint = 0;
    /// <summary>
    /// Compared with the flat local-space distance to the current waypoint, so the car has passed
    /// it once within 40 units, whatever the height difference.
    /// </summary>
    public int nextWaypointPassRadius = 40;
    private Vector3 tempWaypoint;
    public int lap = 0;
    /// <summary>
    /// Never reset on a lap wrap, so it keeps growing across laps. That is what lets Update compare
    /// it directly with each rival's own totalWaypointPassed.
    /// </summary>
    public int totalWaypointPassed = 0;


    // For directions.
    private NavMeshAgent navigator;
    private GameObject navigatorObject;
    private Vector3 carang;
    private bool isang;
    private float angTime = 3.1f;

    private float resltMAg;

    #endregion

    /// <summary>
    /// Must run before Update, FixedUpdate or any reset method, since they all use carController,
    /// waypointsContainer and navigator, which are only set here.
    /// </summary>
    void Start()
    {
        AICars = GameObject.FindGameObjectsWithTag("Vehicle");

        // The "Crashed" camera stays off until a fast collision switches to it. This throws if no
        // object carries that tag.
        GameObject.FindGameObjectWithTag("Crashed").GetComponent<Camera>().enabled = false;


        carController = GetComponent<RCCCarControllerV2>();

        // Finding waypoints container in scene.
        waypointsContainer = FindObjectOfType(typeof(RCCAIWaypointsContainer)) as RCCAIWaypointsContainer;

        // Generating agent and setting backups for navigation.
        navigatorObject = new GameObject("Navigator");
        // The agent object is a child at the car's origin, so it moves with the car. Update then
        // shifts it forward to the front wheel's local height and depth.
        navigatorObject.transform.parent = transform;
        navigatorObject.transform.localPosition = Vector3.zero;
        navigatorObject.AddComponent(typeof(NavMeshAgent));
        navigatorObject.GetComponent<NavMeshAgent>().radius = 1;              // Radius.
        navigatorObject.GetComponent<NavMeshAgent>().speed = 1;               // Speed.
        navigatorObject.GetComponent<NavMeshAgent>().height = 1;              // Height.
        navigatorObject.GetComponent<NavMeshAgent>().avoidancePriority = 99;  // Avoidance priority.
        navigator = navigatorObject.GetComponent<NavMeshAgent>();         // Getting NavMeshAgent compenent to use it.
        // Seconds left on the countdown used in levels 7 to 9, so those races last 100 seconds.
        // The race ends once it drops to 1.
        timer = 100f;

    }


    /// <summary>
    /// Only a hit on another "Vehicle" above speed 50 counts as a crash. Slower bumps and other
    /// objects are ignored.
    /// </summary>
    public void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag == "Vehicle" && gameObject.GetComponent<RCCCarControllerV2>().speed > 50)
        {
            print(":::::::::::::");
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = false;
            GameObject.FindGameObjectWithTag("Crashed").GetComponent<Camera>().enabled = true;


            // Invoke runs on scaled time, so at 0.25 the 0.5 second delay lasts about 2 real
            // seconds of slow motion before AfterCol.
            Time.timeScale = 0.25f;

            Invoke("AfterCol", 0.5f);
        }
    }

    /// <summary>
    /// Undoes OnCollisionEnter: swaps the cameras back, turns the car to face the waypoint it is
    /// heading for, and restores normal time.
    /// </summary>
    void AfterCol()
    {

        GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().enabled = true;
        GameObject.FindGameObjectWithTag("Crashed").GetComponent<Camera>().enabled = false;

        transform.LookAt(waypointsContainer.waypoints[currentWaypoint].position);
        Time.timeScale = 1f;
    }

    void Update()
    {
        // angTime starts at 3.1, so the first rotation snapshot into carang comes about 1.9
        // seconds in, and after that one comes every 5 seconds.
        angTime += Time.deltaTime;

        if (angTime > 5f)
        {
            carang = transform.eulerAngles;
            angTime = 0;
        }

        // Keeps the agent on the car's centre line (x = 0) at the front-left wheel's local height
        // and depth.
        navigator.transform.localPosition = new Vector3(0, carController.FrontLeftWheelCollider.transform.localPosition.y, carController.FrontLeftWheelCollider.transform.localPosition.z);
        // Searched every frame, so rivals that are destroyed or untagged drop out of the count and
        // the "n / total" text at once.
        AICars = GameObject.FindGameObjectsWithTag("Vehicle");
        // A car gone from the array shifts the indices and leaves flags past its end, so the
        // count starts again from 1 and every car is compared afresh below.
        if (AICars.Length != rivals)
        {
            rivals = AICars.Length;
            posi = 1;
            countedAhead0 = countedAhead1 = countedAhead2 = countedAhead3 = countedAhead4 = false;
        }


        // Ranking rule: posi starts at 1 and each AI car whose totalWaypointPassed is higher than
        // the player's adds one. The flag for that array index makes sure the car is counted once.
        // While the number of cars stays the same, the flag is cleared only when the player is
        // strictly ahead, so a tie changes nothing.
        // Example: player 12, car 15 gives posi 2; later player 16, car 15 gives posi 1.
        if (AICars.Length == 5)
        {
            // Each comparison uses the count Navigation keeps for the player against the rival's
            // own count. Only counts of 1 to 5 rivals are compared, so with six or more, posi
            // stays at 1 after the reset.
            if (AICars[0] != null)
            {
                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == false)
                {
                    posi++;
                    countedAhead0 = true;

                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == true)
                {
                    countedAhead0 = false;
                    posi--;
                }

            }
            if (AICars[1] != null)
            {
                if (totalWaypointPassed < AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == false)
                {
                    posi++;
                    countedAhead1 = true;

                }
                else if (totalWaypointPassed > AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == true)
                {
                    countedAhead1 = false;
                    posi--;
                }
            }
            if (AICars[2] != null)
            {
                if (totalWaypointPassed < AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead2 == false)
                {
                    posi++;
                    countedAhead2 = true;

                }
                else if (totalWaypointPassed > AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead2 == true)
                {
                    countedAhead2 = false;
                    posi--;
                }
            }
            if (AICars[3] != null)
            {
                if (totalWaypointPassed < AICars[3].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead3 == false)
                {
                    posi++;
                    countedAhead3 = true;

                }
                else if (totalWaypointPassed > AICars[3].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead3 == true)
                {
                    countedAhead3 = false;
                    posi--;
                }
            }
            if (AICars[4] != null)
            {
                if (totalWaypointPassed < AICars[4].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead4 == false)
                {
                    posi++;
                    countedAhead4 = true;

                }
                else if (totalWaypointPassed > AICars[4].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead4 == true)
                {
                    countedAhead4 = false;
                    posi--;
                }
            }

        }
        // This is a separate if from the five-rival block, which is why five rivals never reach
        // the else-if branches below. With 4, 3, 2 or 1 rivals, exactly one branch runs.
        if (AICars.Length == 4)
        {
            if (AICars[0] != null)
            {
                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == false)
                {
                    posi++;
                    countedAhead0 = true;

                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == true)
                {
                    countedAhead0 = false;
                    posi--;
                }

            }
            if (AICars[1] != null)
            {
                if (totalWaypointPassed < AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == false)
                {
                    posi++;
                    countedAhead1 = true;

                }
                else if (totalWaypointPassed > AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == true)
                {
                    countedAhead1 = false;
                    posi--;
                }
            }
            if (AICars[2] != null)
            {
                if (totalWaypointPassed < AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead2 == false)
                {
                    posi++;
                    countedAhead2 = true;

                }
                else if (totalWaypointPassed > AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead2 == true)
                {
                    countedAhead2 = false;
                    posi--;
                }
            }
            if (AICars[3] != null)
            {
                if (totalWaypointPassed < AICars[3].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead3 == false)
                {
                    posi++;
                    countedAhead3 = true;

                }
                else if (totalWaypointPassed > AICars[3].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead3 == true)
                {
                    countedAhead3 = false;
                    posi--;
                }
            }
        }
        else if (AICars.Length == 3)
        {
            if (AICars[0] != null)
            {
                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == false)
                {
                    posi++;
                    countedAhead0 = true;

                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == true)
                {
                    countedAhead0 = false;
                    posi--;
                }

            }
            if (AICars[1] != null)
            {
                if (totalWaypointPassed < AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == false)
                {
                    posi++;
                    countedAhead1 = true;

                }
                else if (totalWaypointPassed > AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == true)
                {
                    countedAhead1 = false;
                    posi--;
                }
            }
            if (AICars[2] != null)
            {
                if (totalWaypointPassed < AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead2 == false)
                {
                    posi++;
                    countedAhead2 = true;

                }
                else if (totalWaypointPassed > AICars[2].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead2 == true)
                {
                    countedAhead2 = false;
                    posi--;
                }
            }
        }
        else if (AICars.Length == 2)
        {
            if (AICars[0] != null)
            {
                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == false)
                {
                    posi++;
                    countedAhead0 = true;

                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == true)
                {
                    countedAhead0 = false;
                    posi--;
                }

            }
            if (AICars[1] != null)
            {
                if (totalWaypointPassed < AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == false)
                {
                    posi++;
                    countedAhead1 = true;

                }
                else if (totalWaypointPassed > AICars[1].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead1 == true)
                {
                    countedAhead1 = false;
                    posi--;
                }
            }

        }
        else if (AICars.Length == 1)
        {
            if (AICars[0] != null)
            {
                if (totalWaypointPassed < AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == false)
                {
                    posi++;
                    countedAhead0 = true;

                }
                else if (totalWaypointPassed > AICars[0].GetComponent<RCCAICarController>().totalWaypointPassed && countedAhead0 == true)
                {
                    countedAhead0 = false;
                    posi--;
                }

            }
        }

            else if(AICars.Length == 0 && !raceEnded)
        {
            // raceEnded makes this run once, when no rivals remain. It stops the engine, shows the
            // panel and moves to the next level through Newfunc2.
            raceEnded = true;
            gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
            WinorFail.SetActive(true);
            // This reads the position stored on the previous frame, because this frame's posi is
            // only written to PlayerPrefs further down.
            WFText.text = PlayerPrefs.GetInt("PlayerPos").ToString() + "  Position";
            Invoke("Newfunc2", 3f);
        }

        if (pos != null)
        {
            // Written only when the pos label is assigned. The lap-end check in Navigation reads
            // this stored value, so without a label it sees whatever value was saved earlier.
            PlayerPrefs.SetInt("PlayerPos", posi);
            // The player counts as one more entrant. Example: posi 2 with 4 rivals shows "2 / 5".
            pos.text = posi + " / " + (AICars.Length + 1);
        }
        if (PlayerPrefs.GetInt("LevelNumber") == 7 || PlayerPrefs.GetInt("LevelNumber") == 8 || PlayerPrefs.GetInt("LevelNumber") == 9)
        {
            // Example: timer 75.4 gives minutes 1 and seconds 15, shown as "01:15".
            timer -= Time.deltaTime;
            minutes = (int)(timer / 60f);
            seconds = (int)(timer % 60f);
            timing.text = minutes.ToString("00") + ":" + seconds.ToString("00");
            // When time is up, the race is won only if the player is leading. Leading goes to
            // Newfunc2, which raises the level. Otherwise Newfunc3 keeps the same level. raceEnded
            // stops either branch from running again.
            if (timer <= 1f && posi == 1 && !raceEnded)
            {
                raceEnded = true;
                gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                WinorFail.SetActive(true);
                WFText.text = PlayerPrefs.GetInt("PlayerPos").ToString() + "  Position";
                timing.gameObject.SetActive(false);
                Invoke("Newfunc2", 3f);
            }
            else if (timer <= 1f && posi != 1 && !raceEnded)
            {
                raceEnded = true;
                gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                WinorFail.SetActive(true);
                WFText.text = PlayerPrefs.GetInt("PlayerPos").ToString() + "  Position";
                timing.gameObject.SetActive(false);
                Invoke("Newfunc3", 3f);
            }
        }



    }

    void Newfunc4()
    {

        // Raises the level by one up to 12. At 12 it writes the same value back, so the level
        // stays at the cap.
        if (PlayerPrefs.GetInt("LevelNumber") < 12)
        {
            PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
        }
        else if (PlayerPrefs.GetInt("LevelNumber") == 12)
        {
            PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber"));
        }
        Application.LoadLevel("PlayScreen");
        PlayerPrefs.SetInt("winning", 1);
    }

    void Newfunc3()
    {
        // Writes back the current level unchanged, so the reloaded PlayScreen offers the same
        // level again.
        PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber"));
        Application.LoadLevel("PlayScreen");
        PlayerPrefs.SetInt("winning", 1);
    }
    void Newfunc2()
    {
        // Raises the level with no upper cap, unlike Newfunc4.
        PlayerPrefs.SetInt("LevelNumber", PlayerPrefs.GetInt("LevelNumber") + 1);
        Application.LoadLevel("PlayScreen");
        PlayerPrefs.SetInt("winning", 1);
    }

    /// <summary>
    /// Reloads PlayScreen and sets "winning" without touching "LevelNumber".
    /// </summary>
    void func2()
    {
        Application.LoadLevel("PlayScreen");
        PlayerPrefs.SetInt("winning", 1);
    }



    /// <summary>
    /// Waypoint progress, laps and the lap-based race end only advance while the car controller
    /// allows control.
    /// </summary>
    void FixedUpdate()
    {
        // Return if can not control.
        if (!carController.canControl)
            return;

        Navigation();
    }

    /// <summary>
    /// Navigates from one waypoint to another waypoints.
    /// </summary>
    void Navigation()
    {
        // Return if there is no waypoint.

        if (!waypointsContainer)
        {



            // Without a container there is nothing to steer to, so the method exits every physics
            // step and logs the error each time.
            Debug.LogError("Waypoints Container Couldn't Found!");
            return;

        }
        if (waypointsContainer && waypointsContainer.waypoints.Count < 1)
        {









            Debug.LogError("Waypoints Container Doesn't Have Any Waypoints!");
            return;

        }

        // Calculating direction between car and next waypoint, thanks to InverseTransformPoint.
        Vector3 dirToMovePosition = transform.InverseTransformPoint(new Vector3(waypointsContainer.waypoints[currentWaypoint].position.x, transform.position.y, waypointsContainer.waypoints[currentWaypoint].position.z));

        // Applying agent path to waypoint.
        navigator.SetDestination(waypointsContainer.waypoints[currentWaypoint].position);

        // If directional distance to next waypoint is smaller than nextWaypointPassRadius, then pass the waypoint.
        if (dirToMovePosition.magnitude < nextWaypointPassRadius)
        {
            // Passed waypoint.
            currentWaypoint++;
            // Raises the race-wide count used for ranking at the same moment as the waypoint
            // index, so every waypoint passed is counted once.
            totalWaypointPassed++;
            // Example: with 10 waypoints, passing index 9 makes currentWaypoint 10, which wraps to
            // 0 and raises lap to 1.
            if (currentWaypoint >= waypointsContainer.waypoints.Count)
            {
                currentWaypoint = 0;
                lap++;
                // Only the first completed lap ends the race, and only in levels 1 to 3 and 10 to
                // 12. In other levels, laps are counted but never end the race here.
                if (lap == 1)
                {

                    print("Win 1 laps  " + PlayerPrefs.GetInt("PlayerPos"));
                    if (PlayerPrefs.GetInt("LevelNumber") == 1 || PlayerPrefs.GetInt("LevelNumber") == 2 || PlayerPrefs.GetInt("LevelNumber") == 3 || PlayerPrefs.GetInt("LevelNumber") == 10 || PlayerPrefs.GetInt("LevelNumber") == 11 || PlayerPrefs.GetInt("LevelNumber") == 12)
                    {
                        // First place goes to Newfunc4, which raises the level up to 12. Any other
                        // place goes to Newfunc3, which keeps the level. The position is taken
                        // from PlayerPrefs, not from posi.
                        if (PlayerPrefs.GetInt("PlayerPos") == 1)
                        {
                            gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                            WinorFail.SetActive(true);
                            WFText.text = PlayerPrefs.GetInt("PlayerPos").ToString() + "  Position";
                            lapNumb.gameObject.SetActive(false);
                            Invoke("Newfunc4", 3f);
                        }
                        else
                        {
                            gameObject.GetComponent<RCCCarControllerV2>().KillOrStartEngine();
                            WinorFail.SetActive(true);
                            WFText.text = PlayerPrefs.GetInt("PlayerPos").ToString() + "  Position";
                            lapNumb.gameObject.SetActive(false);
                            Invoke("Newfunc3", 3f);
                        }
                    }
                }
            }
        }

        // The lap counter is shown only in the lap-based levels.
        if (PlayerPrefs.GetInt("LevelNumber") == 1 || PlayerPrefs.GetInt("LevelNumber") == 2 || PlayerPrefs.GetInt("LevelNumber") == 3 || PlayerPrefs.GetInt("LevelNumber") == 10 || PlayerPrefs.GetInt("LevelNumber") == 11 || PlayerPrefs.GetInt("LevelNumber") == 12)
            lapNumb.text = lap.ToString();

    }



    public void resetcar3()
    {
        print("reset");
        // Adding the count before the modulo keeps the index non-negative. Example:
        // currentWaypoint 0 with 10 waypoints gives (0 - 1 + 10) % 10 = 9, the last waypoint.
        int previousWaypoint = (currentWaypoint - 1 + waypointsContainer.waypoints.Count) % waypointsContainer.waypoints.Count;
        transform.position = waypointsContainer.waypoints[previousWaypoint].position;
        transform.LookAt(waypointsContainer.waypoints[currentWaypoint].position);
        // The car restarts at speed 50 after being placed on the previous waypoint and turned
        // toward the current one.
        gameObject.GetComponent<RCCCarControllerV2>().speed = 50;
    }



    public void resetcarSide()
    {




        // Only speeds above 120 start the slow-motion reset. Slower calls return with no effect.
        if (gameObject.GetComponent<RCCCarControllerV2>().speed > 120)
        {
            print("crashed" + gameObject.GetComponent<RCCCarControllerV2>().speed);
            Time.timeScale = 0.25f;
            // On scaled time, this 0.5 second wait at 0.25 speed lasts about 2 real seconds.
            Invoke("funreset", 0.5f);


        }
        else
        {
            return;
        }
    }

    public void funreset()
    {
        // Normal time comes back first, so the blink timers and the 1 second funrest2 delay below
        // run at normal speed.
        Time.timeScale = 1f;
        int previousWaypoint = (currentWaypoint - 1 + waypointsContainer.waypoints.Count) % waypointsContainer.waypoints.Count;
        transform.position = waypointsContainer.waypoints[previousWaypoint].position;
        transform.LookAt(waypointsContainer.waypoints[currentWaypoint].position);
        // The car is almost stopped at 1 while it blinks. funrest2 then raises it to 10.
        gameObject.GetComponent<RCCCarControllerV2>().speed = 1;
        // The two repeating calls run at different rates, so cbody is switched on and off and the
        // body blinks until funrest2 stops them.
        InvokeRepeating("show", 0f, 0.1f);
        InvokeRepeating("hide", 0f, 0.2f);
        Invoke("funrest2", 1f);




    }
    void funrest2()
    {
        gameObject.GetComponent<RCCCarControllerV2>().speed = 10;
        CancelInvoke("show");
        CancelInvoke("hide");
        // Called once more after the repeats are cancelled, so the body ends up visible whichever
        // call ran last.
        show();
    }
    /// <summary>
    /// Body object toggled by show and hide to make the car blink after a reset.
    /// </summary>
    public GameObject cbody;
    void show()
    {
        cbody.SetActive(true);
    }
    void hide()
    {

        cbody.SetActive(false);
    }


    /// <summary>
    /// One flag per index of AICars, not per car object. The array is rebuilt every frame, so a
    /// flag follows whatever car lands at that index. Update clears them all when the number of
    /// cars changes.
    /// </summary>
    bool countedAhead0;
    bool countedAhead1;
    bool countedAhead2;
    bool countedAhead3;
    bool countedAhead4;
    public Text timing;
    bool[] jun;
    /// <summary>
    /// Rival count from the last frame. A change triggers the reset of posi and of the countedAhead
    /// flags in Update.
    /// </summary>
    int rivals;
    /// <summary>
    /// Set by the Update endings so the no-rivals and countdown endings each fire once. The lap
    /// ending in Navigation does not set it.
    /// </summary>
    bool raceEnded;
    /// <summary>
    /// Counts down by Time.deltaTime in levels 7 to 9 only. minutes and seconds are derived from it
    /// each frame for the timing label.
    /// </summary>
    float timer;
    int minutes;
    int seconds;
}
