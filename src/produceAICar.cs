/*
 * Spawns AI cars from the _AICar prefab ahead of player and keeps them in a list so that
 * destroyAll can remove them.
 */
using UnityEngine;
using System.Collections.Generic;

public class produceAICar : MonoBehaviour {
	public static produceAICar m_producedAICar;
	public Transform player;
	public GameObject _AICar;
	List<GameObject> cars = new List<GameObject> ();

	void Awake () {
		m_producedAICar = this;
	}

	public static produceAICar getInstance () {
		return m_producedAICar;
	}

	public void newCars () {
		print ("newCars");
		// Three lanes at x -4, 0 and 4, spaced along z: with the player at z 500, the cars appear
		// at 540, 570 and 600.
		cars.Add ((GameObject)Instantiate (_AICar, new Vector3 (-4, 0, player.position.z + 40), Quaternion.identity));
		cars.Add ((GameObject)Instantiate (_AICar, new Vector3 (0, 0, player.position.z + 70), Quaternion.identity));
		cars.Add ((GameObject)Instantiate (_AICar, new Vector3 (4, 0, player.position.z + 100), Quaternion.identity));
	}

	public void destroyAll () {
		print ("destroyAll");
		for (int i = 0; i < cars.Count; i++) {
			Destroy (cars[i]);
		}
		// Clearing the list makes a second destroyAll do nothing.
		cars.Clear ();
	}
}
