/*
 * A singleton that stays alive across scenes and drives floor generation. Start loads floor 1.
 * LoadNextFloor destroys the current rooms' objects, resets the camera and the player to the
 * origin, and then loads the next floor. LoadFloor shows the level cover, loads that floor's
 * prefabs and builds the room grid with FloorBuilder.
 */
using System.Collections.Generic;
using UnityEngine;

public class RoomController : MonoBehaviour {
	private static RoomController _instance;
	public static RoomController Instance { get{ return _instance; } }

	[SerializeField] FloorGrid<RoomInjectable> rooms;

	// Amplitud maxima del mapa de salas en la que se pueden crear nuevas salas
	public int maxX_floor = 15;
	// Altura maxima del mapa de salas en la que se pueden crear nuevas salas
	public int maxY_floor = 15;

	public int floorNum = 1;

	public float levelStartDelay = 2f;

	private RoomController() {
	}


	void Awake() {
		if (_instance != null && _instance != this)
			Destroy(this.gameObject);
		else
			_instance = this;
		// Keeps the controller, with its floor number and rooms, when a new scene loads.
		DontDestroyOnLoad(this.gameObject);
	}

	void Start() {
		LoadFirstFloor();
	}

	public void LoadFirstFloor() {
		floorNum = 1;
		LoadFloor(floorNum);
	}

	public void LoadNextFloor() {
		floorNum++;
		// rooms is null until the first LoadFloor call, so there is nothing to destroy yet.
		if (this.rooms != null) {
			CleanFloor();
		}
		CameraController.Instance.SetCameraPositionsInstantly(new Vector3(0, 0, 0));
		StopPlayerMovement();
		// The start room is at grid position (0,0), and PlaceRooms offsets it by zero, so the
		// player appears inside it.
		RelocatePlayer();
		LoadFloor(floorNum);
	}

	public void LoadFloor(int floor) {
		UIManager.Instance.ShowLevelCover(floor);

		PrefabContainer.LoadPrefabsForFloor(floor);

		FloorBuilder floorBuilder = new FloorBuilder();
		this.rooms = floorBuilder.BuildFloor(this.maxX_floor, this.maxY_floor, floor);
	}

	public void CleanFloor() {
		List <(RoomInjectable, (int,int))> roomsInfo = this.rooms.GetAllElements();
		foreach((RoomInjectable, (int,int)) roomInfo in roomsInfo) {
			RoomInjectable room = roomInfo.Item1;
			Destroy(room.gameObject);
		}
	}

	private void StopPlayerMovement() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		player.GetComponent<Player>().StopPlayer();
	}

	private void RelocatePlayer() {
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		// Clearing the velocity stops any momentum carried over into the new floor.
		player.GetComponent<Rigidbody2D>().velocity = new Vector3(0, 0, 0);
		player.transform.position = new Vector3(0, 0, 0);
	}

	public int GetNumberOfRooms() {
		if (rooms != null) {
			return rooms.GetAllElements().Count;
		}else {
			// With no floor built, the count falls back to 1.
			return 1;
		}
	}
}
