/*
 * A clickable year or month cell in an age gate. It shows its value in a text mesh, padding months
 * to two digits. When clicked, it writes its own GameObject name into selectAge or selectMonth on
 * each HKAgeGate found on the named scene objects, then calls DiffenceinYear or MonthAssign on
 * that gate.
 */
using UnityEngine;

public class HKAge : MonoBehaviour {
	public EasyFontTextMesh year;
	public tk2dSprite image;

	public void AssignYear(string yr)
	{
		year.Text = yr;

	}

	public void AssignMonth(string mnth)
	{
		// int.Parse throws on non-numeric text. For example "7" shows as "07" and "12" stays "12".
		int mnthval = int.Parse(mnth);
		if (mnthval < 10) {
			year.Text = "0"+mnth;
		}
		else
		{
			year.Text = mnth;
		}
	}

	public void OnChangeScale()
	{
		// Shrinks the sprite to 80% width only.
		image.scale = new Vector3(0.8f, 1f, 1f);

	}

	void OnClickAge()
	{
		// The MoreAppConfirmScreen gate is skipped in titleHKWorld. The two camera gates are
		// checked in every scene, so one click can reach several gates.
		if (Application.loadedLevelName != "titleHKWorld") 
		{
			if(GameObject.Find("MoreAppConfirmScreen") != null)
			{
				// The object's name is the value passed, so each cell must be named with its year.
				GameObject.Find("MoreAppConfirmScreen").GetComponent<HKAgeGate>().selectAge = gameObject.name;
				GameObject.Find("MoreAppConfirmScreen").GetComponent<HKAgeGate>().DiffenceinYear();
			}
		}

		if (GameObject.Find ("AgeGateCamera") != null) {
						GameObject.Find ("AgeGateCamera").GetComponent<HKAgeGate>().selectAge = gameObject.name;
						GameObject.Find ("AgeGateCamera").GetComponent<HKAgeGate>().DiffenceinYear ();
				}
		if (GameObject.Find ("AgeGateCameraMap") != null) {
			GameObject.Find ("AgeGateCameraMap").GetComponent<HKAgeGate>().selectAge = gameObject.name;
			GameObject.Find ("AgeGateCameraMap").GetComponent<HKAgeGate>().DiffenceinYear ();
		}
		
	}

	void OnClickMonth()
	{
		Debug.LogError ("On Click Month.....>>>>>>");
		if (Application.loadedLevelName != "titleHKWorld") 
		{
			if(GameObject.Find("MoreAppConfirmScreen") != null)
			{
				GameObject.Find("MoreAppConfirmScreen").GetComponent<HKAgeGate>().selectMonth = gameObject.name;
				GameObject.Find("MoreAppConfirmScreen").GetComponent<HKAgeGate>().MonthAssign();
			}
		}

		if (GameObject.Find ("AgeGateCamera") != null) {
			GameObject.Find ("AgeGateCamera").GetComponent<HKAgeGate>().selectMonth = gameObject.name;
			GameObject.Find ("AgeGateCamera").GetComponent<HKAgeGate>().MonthAssign ();
		}
		if (GameObject.Find ("AgeGateCameraMap") != null) {
			GameObject.Find ("AgeGateCameraMap").GetComponent<HKAgeGate>().selectMonth = gameObject.name;
			GameObject.Find ("AgeGateCameraMap").GetComponent<HKAgeGate>().MonthAssign ();
		}
		
	}
}
