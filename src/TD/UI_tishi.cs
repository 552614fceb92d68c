/*
 * Removes its object through GameData.shan_GameObject after cd multiplied by the timeScale at
 * enable has passed on Time.time.
 */
using UnityEngine;

public class UI_tishi : MonoBehaviour {
    [SerializeField] float cd;
    float die_time;

	void OnEnable () {
        die_time = cd * Time.timeScale + Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(die_time < Time.time)
        {
            GameData.gamedata.shan_GameObject(gameObject);
        }
	}
}
