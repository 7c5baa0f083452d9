/*
 * A MonoBehaviour whose Awake, Start and Update methods are all empty.
 */
using UnityEngine;

public class MasterManager : MonoBehaviour
{
	void Awake ()
	{
	}

	void Start ()
	{
	}
	
	void Update ()
	{
	}
}
