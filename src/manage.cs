/*
 * Shows a loading object for about three seconds, then builds the play session from two saved
 * integers. After the delay, call reads LevelNumber to switch on one entry of levels and to move
 * all four prado objects to that level's start position and rotation. It then reads BusNumber to
 * switch on one of those four. Awake publishes the instance through the static man field and
 * schedules call, so the level and vehicle appear only after the delay. Both keys come from
 * PlayerPrefs, so whatever wrote them earlier decides what loads here.
 */
using UnityEngine;
using UnityEngine.UI;

public class manage : MonoBehaviour {

	/// <summary>
	/// Indexed by LevelNumber minus one, so level 1 uses element 0 and level 20 uses element 19.
	/// The array needs at least as many elements as the highest stored level number, or that branch
	/// throws IndexOutOfRangeException.
	/// </summary>
	public GameObject[] levels; 

	/// <summary>
	/// The four prado objects are always moved together to the same spot. BusNumber then picks
	/// which single one is switched on, 0 for prado1 through 3 for prado4.
	/// </summary>
	public GameObject prado1;
	public GameObject prado2;
	public GameObject prado3;
	public GameObject prado4;

	public GameObject army_person;

	public GameObject loading;

	/// <summary>
	/// Set in Awake to the component that woke up, so other scripts can reach it as manage.man. If
	/// more than one instance exists, the last one to run Awake wins.
	/// </summary>
	public static manage man;

	public Camera cam;
	public GameObject rcccan;
	// Use this for initialization
	void Awake()
	{
		// Assigned before the Invoke below, so the reference is available for the whole delay,
		// before any level is built.
		man = this;

		// The loading object stays visible from scene start until call hides it three seconds
		// later.
		loading.SetActive (true);

		// Invoke finds the method by its string name, so renaming call without changing this
		// string means the level is never built. The delay runs on scaled game time.
		Invoke ("call", 3f);
	}

	/// <summary>
	/// Runs once, three seconds after Awake. Each LevelNumber from 1 to 20 has its own branch that
	/// activates levels[LevelNumber - 1] and writes one fixed position and rotation into all four
	/// prado transforms. A LevelNumber outside 1..20, including the 0 that PlayerPrefs.GetInt
	/// returns for a missing key, matches no branch: no level is activated and the prado objects
	/// keep their scene positions.
	/// </summary>
	void call()
	{
		loading.SetActive (false);

		// PlayerPrefs is read again in every else-if, but the value does not change between reads,
		// so the chain acts like a switch on one number. For example, a stored 12 fails the first
		// eleven tests and runs the branch that activates levels[11].
		if (PlayerPrefs.GetInt ("LevelNumber") == 1) 
		{
			// Only the matching level is switched on. Nothing here switches the other levels off,
			// so they keep whatever active state the scene gave them.
			levels[0].SetActive(true);

			// Position is set in world space and rotation in local space, so the two describe the
			// world pose only when the parent has no rotation.
			prado1.transform.position = new Vector3(162.65f, 0.08f, 182.56f);
			prado1.transform.localEulerAngles = new Vector3(0f, 2.65f, 0f);

			prado2.transform.position = new Vector3(162.65f, 0.08f, 182.56f);
			prado2.transform.localEulerAngles = new Vector3(0f, 2.65f, 0f);

			prado3.transform.position = new Vector3(162.65f, 0.08f, 182.56f);
			prado3.transform.localEulerAngles = new Vector3(0f, 2.65f, 0f);

			prado4.transform.position = new Vector3(162.65f, 0.08f, 182.56f);
			prado4.transform.localEulerAngles = new Vector3(0f, 2.65f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 2) 
		{
			// Several levels share a start pose. Levels 2, 5, 11, 13, 16 and 19 all use (545.9,
			// 0.08, 169.4) at 3.4 degrees yaw, and levels 3 and 10, levels 6, 8 and 14, levels 7,
			// 15 and 18, and levels 17 and 20 each share another pose. Moving one start spot
			// therefore means editing every branch that repeats it.
			levels[1].SetActive(true);

			prado1.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado1.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado2.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado2.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado3.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado3.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado4.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado4.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 3) 
		{
			levels[2].SetActive(true);

			prado1.transform.position = new Vector3(270f, 0.079f, 723f);
			prado1.transform.localEulerAngles = new Vector3(0f, 90f, 0f);

			prado2.transform.position = new Vector3(270f, 0.079f, 723f);
			prado2.transform.localEulerAngles = new Vector3(0f, 90f, 0f);

			prado3.transform.position = new Vector3(270f, 0.079f, 723f);
			prado3.transform.localEulerAngles = new Vector3(0f, 90f, 0f);

			prado4.transform.position = new Vector3(270f, 0.079f, 723f);
			prado4.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 4) 
		{
			levels[3].SetActive(true);

			prado1.transform.position = new Vector3(554.51f, 0.07f, 698.82f);
			prado1.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado2.transform.position = new Vector3(554.51f, 0.07f, 698.82f);
			prado2.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado3.transform.position = new Vector3(554.51f, 0.07f, 698.82f);
			prado3.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado4.transform.position = new Vector3(554.51f, 0.07f, 698.82f);
			prado4.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 5) 
		{
			levels[4].SetActive(true);

			prado1.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado1.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado2.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado2.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado3.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado3.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado4.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado4.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 6) 
		{
			levels[5].SetActive(true);

			prado1.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado1.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado2.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado2.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado3.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado3.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado4.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado4.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 7) 
		{
			levels[6].SetActive(true);

			prado1.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			// This pose, reused by levels 15 and 18, is the only one with a non-zero z angle, a
			// 0.64 degree roll.
			prado1.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado2.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado2.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado3.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado3.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado4.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado4.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 8) 
		{
			levels[7].SetActive(true);

			prado1.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado1.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado2.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado2.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado3.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado3.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado4.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado4.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 9) 
		{
			levels[8].SetActive(true);

			// Level 9 places the objects at y = -0.4, the only start height below zero.
			prado1.transform.position = new Vector3(551.65f, -0.4f, 708.31f);
			prado1.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

			prado2.transform.position = new Vector3(551.65f, -0.4f, 708.31f);
			prado2.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

			prado3.transform.position = new Vector3(551.65f, -0.4f, 708.31f);
			prado3.transform.localEulerAngles = new Vector3(0f, 180f, 0f);

			prado4.transform.position = new Vector3(551.65f, -0.4f, 708.31f);
			prado4.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 10) 
		{
			levels[9].SetActive(true);

			prado1.transform.position = new Vector3(270f, 0.079f, 723f);
			prado1.transform.localEulerAngles = new Vector3(0f, 90f, 0f);

			prado2.transform.position = new Vector3(270f, 0.079f, 723f);
			prado2.transform.localEulerAngles = new Vector3(0f, 90f, 0f);

			prado3.transform.position = new Vector3(270f, 0.079f, 723f);
			prado3.transform.localEulerAngles = new Vector3(0f, 90f, 0f);

			prado4.transform.position = new Vector3(270f, 0.079f, 723f);
			prado4.transform.localEulerAngles = new Vector3(0f, 90f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 11) 
		{
			levels[10].SetActive(true);

			prado1.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado1.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado2.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado2.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado3.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado3.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado4.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado4.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 12) 
		{
			levels[11].SetActive(true);

			prado1.transform.position = new Vector3(159f, 0.04f, 420f);
			// Euler angles wrap every 360 degrees, so a yaw of 450.2 gives the same heading as
			// 90.2. The x angle of 1 degree adds a slight pitch. Reading localEulerAngles back
			// returns the wrapped value, not 450.2.
			prado1.transform.localEulerAngles = new Vector3(1f, 450.2f, 0f);

			prado2.transform.position = new Vector3(159f, 0.04f, 420f);
			prado2.transform.localEulerAngles = new Vector3(1f, 450.2f, 0f);

			prado3.transform.position = new Vector3(159f, 0.04f, 420f);
			prado3.transform.localEulerAngles = new Vector3(1f, 450.2f, 0f);

			prado4.transform.position = new Vector3(159f, 0.04f, 420f);
			prado4.transform.localEulerAngles = new Vector3(1f, 450.2f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 13) 
		{
			levels[12].SetActive(true);

			prado1.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado1.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado2.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado2.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado3.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado3.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado4.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado4.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 14) 
		{
			levels[13].SetActive(true);

			prado1.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado1.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado2.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado2.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado3.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado3.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);

			prado4.transform.position = new Vector3(439f, 8.51f, 1129.8f);
			prado4.transform.localEulerAngles = new Vector3(0f, 182.34f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 15) 
		{
			levels[14].SetActive(true);

			prado1.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado1.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado2.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado2.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado3.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado3.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado4.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado4.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 16) 
		{
			levels[15].SetActive(true);

			prado1.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado1.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado2.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado2.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado3.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado3.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado4.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado4.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 17) 
		{
			levels[16].SetActive(true);

			prado1.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			// A yaw of -101.79 faces the same way as 258.21. Levels 17 and 20 share this pose.
			prado1.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);

			prado2.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			prado2.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);

			prado3.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			prado3.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);

			prado4.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			prado4.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 18) 
		{
			levels[17].SetActive(true);

			prado1.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado1.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado2.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado2.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado3.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado3.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);

			prado4.transform.position = new Vector3(-225.7f, 8.169f, 358f);
			prado4.transform.localEulerAngles = new Vector3(0f, 93.4f, 0.64f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 19) 
		{
			levels[18].SetActive(true);

			prado1.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado1.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado2.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado2.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado3.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado3.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);

			prado4.transform.position = new Vector3(545.9f, 0.08f, 169.4f);
			prado4.transform.localEulerAngles = new Vector3(0f, 3.4f, 0f);
		}
		else if (PlayerPrefs.GetInt ("LevelNumber") == 20) 
		{
			levels[19].SetActive(true);

			prado1.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			prado1.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);

			prado2.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			prado2.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);

			prado3.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			prado3.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);

			prado4.transform.position = new Vector3(931.9f, 8.11f, 171.8f);
			prado4.transform.localEulerAngles = new Vector3(0f, -101.79f, 0f);
		}

		// BusNumber picks the one prado object to switch on. A missing key reads as 0, so prado1
		// is the default, and a value outside 0..3 switches none of them on.
		if (PlayerPrefs.GetInt ("BusNumber") == 0) 
		{
			prado1.SetActive (true); 
		} else if (PlayerPrefs.GetInt ("BusNumber") == 1) {
			prado2.SetActive (true);
		}

		// This is a separate if rather than another else-if, but the four values are distinct, so
		// at most one prado object is activated. For BusNumber 2, both tests above fail and this
		// one activates prado3.
		if (PlayerPrefs.GetInt ("BusNumber") == 2) 
		{
			prado3.SetActive (true); 
		} else if (PlayerPrefs.GetInt ("BusNumber") == 3) {
			prado4.SetActive (true);
		}
	}

	void Update () 
	{
	}
}
