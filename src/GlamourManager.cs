/*
 * Places pooled effect objects. AddGlamour takes an instance of the given prefab from PoolManager,
 * scatters it randomly inside an areaW by areaH box centred on pos, and turns it. The static
 * script field is only set once Start has run.
 */
using UnityEngine;

public class GlamourManager: MonoBehaviour
{
	public GameObject prefabGlamour;
	public GameObject prefabGlamour1;
	public GameObject prefabGlamourGoldText;
	public GameObject prefabGlamourHighscore;
	public static GlamourManager script = null;

	void Start()
	{
		script = this;
		DontDestroyOnLoad(gameObject);
	}

	public void AddGlamour(Vector3 pos, float areaW, float areaH, GameObject type)
	{
		GameObject glamour = PoolManager.script.Get(type, false).gameObject;
		glamour.transform.position = pos + new Vector3(Random.Range(-areaW*0.5f, areaW*0.5f), Random.Range(-areaH*0.5f, areaH*0.5f), 0);
		// 360/90 is integer 4, so Random.value 0.6 gives floor(2.4) = 2, a 180 degree turn.
		glamour.transform.rotation = Quaternion.Euler(new Vector3(0, 0, Mathf.Floor(Random.value*(360/90))*90) );
	}
}
