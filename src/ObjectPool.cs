using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps ready copies of the balloon and sweet prefabs, so that they are handed out and taken back
/// instead of made anew.
/// </summary>
public class ObjectPool : MonoBehaviour {

	public static ObjectPool instance;

	public GameObject[] objectPrefabs;
	public int[] iloscKopii;

	private Dictionary<string, List<GameObject>> pula = new Dictionary<string, List<GameObject>>();

	void Awake () {
		instance = this;
	}

	// The prefabs are kept inactive, so their copies wait in the pool with nothing of theirs running.
	void Start () {
		for (int x = 0; x < objectPrefabs.Length; x++) {
			pula[objectPrefabs[x].name] = new List<GameObject>();
			for (int y = 0; y < iloscKopii[x]; y++) {
				PoolObject(nowaKopia(objectPrefabs[x]));
			}
		}
	}

	GameObject nowaKopia (GameObject prefab) {
		GameObject kopia = (GameObject)Instantiate(prefab, prefab.transform.position, Quaternion.identity);
		kopia.name = prefab.name;
		return kopia;
	}

	/// <summary>
	/// Activates a pooled copy, so its OnEnable runs. With none left it makes one, unless onlyPooled.
	/// </summary>
	public GameObject GetObjectForType (string objectType, bool onlyPooled) {
		List<GameObject> lista = pula[objectType];
		GameObject obiekt;
		if (lista.Count > 0) {
			obiekt = lista[0];
			lista.RemoveAt(0);
		} else if (onlyPooled) {
			return null;
		} else {
			obiekt = nowaKopia(System.Array.Find(objectPrefabs, prefab => prefab.name == objectType));
		}
		obiekt.SetActive(true);
		return obiekt;
	}

	public void PoolObject (GameObject obj) {
		obj.SetActive(false);
		pula[obj.name].Add(obj);
	}
}
