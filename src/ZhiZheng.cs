/*
 * Each fixed step turns this object toward theSun. At a temperature of -269 or colder it shows the
 * mesh and requests UI hint 1; at 100 or hotter it hides the mesh and requests hint 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZhiZheng : MonoBehaviour 
{
	public GameObject theSun;
	public PlayerController thePlayer;
	public PlayerManager thePlayerManager;

	public MeshRenderer theMesh;

	public UI theui;

	private bool die;

	// Use this for initialization
	void Start () 
	{
		theMesh.enabled = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void FixedUpdate()
	{
		gameObject.transform.LookAt (theSun.transform, Vector3.right);



		// Death sets die for good, which keeps the mesh hidden.
		if (thePlayer.die)
		{
			die = true;
			theMesh.enabled = false;
		}

		if (thePlayerManager.temperature <= -269 && !die)
		{
			theMesh.enabled=true;
			theui.inforX = 1;
		} else if (thePlayerManager.temperature >= 100 && !die)
		{
			theMesh.enabled = false;
			theui.inforX = 2;
		}


	}
}
