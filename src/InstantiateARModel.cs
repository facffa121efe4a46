/*
 * Loads the prefab under Resources/Prefabs that matches this object's name and adds it as a child,
 * keeping the prefab's local position, rotation and scale. The object named 03_B reuses the 03
 * model.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InstantiateARModel : MonoBehaviour {

	// Use this for initialization
	void Start () {
        StartCoroutine(InitModel());

    }

    IEnumerator InitModel()
    {
        string targetName = transform.name;
        if (transform.name.Equals("03_B"))
        {
            targetName = "03";
        }

        GameObject obj = Resources.Load("Prefabs/" + targetName) as GameObject;


        Instantiate(obj, transform, false);
        yield return null;
    }

    // Update is called once per frame
    void Update () {
		
	}
}
