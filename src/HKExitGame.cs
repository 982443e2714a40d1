/*
 * Confirmation pop-up for leaving the game: ShowExitPopUp grows this object to full size,
 * OnClickNo shrinks it to nothing, and OnClickYes quits the application.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class HKExitGame : MonoBehaviour {

	public void  ShowExitPopUp()
	{
		StartCoroutine (ScreenScaleTransform (transform, 0.5f, transform.localScale, Vector3.one));
	}

	    
	    public void OnClickYes()
	    {
		Debug.LogError ("else click yes.....>>>>");
		                Application.Quit ();
	    }
	    
	    public void OnClickNo()
	    {

		StartCoroutine (ScreenScaleTransform (transform, 0.5f, transform.localScale, Vector3.zero));
	    }
		
		/// <summary>
		/// The same half-second sine ease-out as in AgeStore, snapping to the target scale once
		/// time runs out.
		/// </summary>
		IEnumerator ScreenScaleTransform (Transform transform, float time, Vector3 fromScale, Vector3 toScale)
		{
			var t = 0f;
			while (t < time) {
				var nt = Mathf.Clamp01 (t / time);
				nt = Mathf.Sin (nt * Mathf.PI * 0.5f);
				transform.localScale = Vector3.Lerp (fromScale, toScale, nt);
				yield return null;
				t += tk2dUITime.deltaTime;
			}
			transform.localScale = toScale;
		}
	}
