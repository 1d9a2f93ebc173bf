/*
 * Sorts trigger contacts on the truck by tag: checkpoints hit by the collider named TopCollider
 * are recorded on the current track data, DynamicObject and any unlisted tag add a crash, and DT,
 * DTR and Particle are ignored.
 */
using UnityEngine;

public class TruckTopCollision : MonoBehaviour
{
	private bool mbFirstTime = false;

	void OnTriggerEnter(Collider other)
	{
		if(DataHandler.GameOver)
		{
			return;
		}		
		if(other.collider.CompareTag("CheckPoint")) 
		{
			if(transform.collider.name == "TopCollider")
			{	
				// Disabling the checkpoint's collider stops it from triggering again.
				other.collider.enabled = false;
				PlayAreaManager.Instance.CurTrackData.LatestCheckPoint = other.transform.position; 
				// The first checkpoint recorded plays no effect; each later one does.
				if(mbFirstTime == true)
				{
					// The effect uses the checkpoint's x and z but the truck's height.
					ParticleManager._Instance.CheckPointReached(new Vector3(other.transform.position.x,transform.position.y,
				                other.transform.position.z));       
				}
				mbFirstTime = true;
			}		
			return;
		}		
		
		if(other.collider.CompareTag("DynamicObject"))
		{
			PlayAreaManager.Instance.UpdateCrashCount();
			return;
		}
		else if(other.collider.CompareTag("DT"))
		{
			return;
		}
		else if(other.collider.CompareTag("DTR"))
		{
			return;				
		}
		else if(other.collider.CompareTag("Particle"))
		{
			return;
		}
		else {
			if(null != PlayAreaManager.Instance)
			{
				PlayAreaManager.Instance.UpdateCrashCount();
			}
		}
	}
}
