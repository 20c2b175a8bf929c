using UnityEngine;
using System.Collections;

/// <summary>
/// This script will destroy a gameObject if associated particle system or any child particle system
/// are not playing.
/// </summary>
[RequireComponent(typeof(ParticleSystem))]

public class AutoDestructShuriken : MonoBehaviour
{
	public bool OnlyDeactivate;
	
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");
	}
	
	/// <summary>
	/// Polls every half second rather than every frame; IsAlive(true) also counts child particle
	/// systems, so the object stays until all have finished.
	/// </summary>
	IEnumerator CheckIfAlive ()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			
			if(!GetComponent<ParticleSystem>().IsAlive(true))
			{
				if(OnlyDeactivate)
                    gameObject.SetActive(false);
				else
					GameObject.Destroy(gameObject);
				
				break;
			}			
		}
	}
}
